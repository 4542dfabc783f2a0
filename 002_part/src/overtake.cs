/*
 * Counts trigger entries by colliders tagged "hurdle" or "wood" in one static counter, which Start
 * sets to zero.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class overtake : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance adds to and resets the same count.
    /// </summary>
    [NonSerialized]
    public static int no_overtake;

    public virtual void Start()
    {
        overtake.no_overtake = 0;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        Debug.Log(RuntimeServices.op_Addition("col.collider.tag  =  ", col.collider.tag));
        // Any other tag leaves the count unchanged.
        if (col.collider.tag == "hurdle" || col.collider.tag == "wood") 
            overtake.no_overtake++;
    }

    public virtual void Main()
    {
    }

    public overtake()
    {
    }

    static overtake()
    {
    }
}
