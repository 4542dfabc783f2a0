/*
 * Destroys any enemy-tagged object that enters its trigger, including the scene pieces
 * fence_create spawns, so road already passed is removed.
 */
using System;
using UnityEngine;

[Serializable]
public class frefab_destroy : MonoBehaviour
{
    public GameObject feb;
    private GameObject temp;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.collider.tag == "enemy")
            UnityEngine.Object.Destroy(col.gameObject);
    }

    public virtual void Main()
    {
    }
}
