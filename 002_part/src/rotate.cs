/*
 * Spins the object about its world y axis each frame, at a rate tied to frame time.
 */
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
        // LerpAngle with t = deltaTime yields y + 50·deltaTime, about 50 degrees per second; at 60
        // fps, about 0.83 degrees each frame.
        float ry = Mathf.LerpAngle(this.transform.rotation.eulerAngles.y, this.transform.rotation.eulerAngles.y + 50f, 1 * Time.deltaTime);
        // Rotation is a struct copy, so it is written back.
        Quaternion rotation = this.transform.rotation;
        Vector3 eulerAngles = rotation.eulerAngles;
        eulerAngles.y = ry;
        rotation.eulerAngles = eulerAngles;
        this.transform.rotation = rotation;
    }

    public virtual void Main()
    {
    }

    public rotate()
    {
    }
}
