/*
 * Does nothing: both Update and Main are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class UI_Elements : MonoBehaviour
{
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
