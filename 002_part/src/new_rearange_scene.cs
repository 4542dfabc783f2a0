using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// On each player contact, moves scene 2400 ahead in z, reusing the same piece instead of spawning
/// a new one.
/// </summary>
[Serializable]
public class new_rearange_scene : MonoBehaviour
{
    public GameObject scene;
    private GameObject temp;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        bool flag = ((col.collider).tag == "PlayerCar");
        if (flag)
        {
            float num0 = scene.transform.position.z + 2400;
            Vector3 vector = scene.transform.position;
            float num;
            vector.z = num = num0;
            Vector3 vector2;
            scene.transform.position = vector2 = vector;
        }
    }

    public virtual void Main()
    {
    }
}
