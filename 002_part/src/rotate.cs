using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Lerping 50 degrees with t = deltaTime turns about 50 degrees per second around Y, e.g.
        // 0.02 s per frame gives 1 degree.
        float ry = Mathf.LerpAngle(this.transform.rotation.eulerAngles.y, this.transform.rotation.eulerAngles.y + 50f, 1 * Time.deltaTime);
        float _ry_5 = ry;
        // Rotation is a struct, so the edited copy must be assigned back to take effect.
        Quaternion _q_6 = this.transform.rotation;
        Vector3 _v_7 = _q_6.eulerAngles;
        _v_7.y = _ry_5;
        _q_6.eulerAngles = _v_7;
        this.transform.rotation = _q_6;
    }

    public virtual void Main()
    {
    }

    public rotate()
    {
    }
}
