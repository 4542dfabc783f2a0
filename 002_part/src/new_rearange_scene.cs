/*
 * When the player car enters the trigger, moves the assigned scene 2400 units forward on z (from z
 * 0 to 2400, for example), so road sections leapfrog ahead.
 */
using System;
using UnityEngine;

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
        if (col.collider.tag == "PlayerCar")
        {
            Vector3 position = scene.transform.position;
            position.z += 2400;
            scene.transform.position = position;
        }
    }

    public virtual void Main()
    {
    }
}
