/*
 * Switches a particle effect and this object's audio on when a hurdle-tagged collider enters the
 * trigger, and off when a hurdle- or wood-tagged one leaves. Entering wood starts nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class car_check_colliders : MonoBehaviour
{
    public GameObject particals_effect;
    private GameObject temp;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.collider.tag == "hurdle")
        {
            particals_effect.active = true;
            this.audio.Play();
        }
    }

    public virtual void OnTriggerExit(Collider col)
    {
        if (col.collider.tag == "hurdle" || col.collider.tag == "wood")
        {
            particals_effect.active = false;
            this.audio.Stop();
        }
    }

    public virtual void Main()
    {
    }
}
