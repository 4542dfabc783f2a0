/*
 * Swaps the attached GUITexture between hoverTex and normalTex as the mouse enters and leaves; a
 * click only writes a log line.
 */
using System;
using UnityEngine;

[Serializable]
public class UIButtons : MonoBehaviour
{
    public Texture2D normalTex;
    public Texture2D hoverTex;

    public virtual void OnMouseEnter()
    {
        guiTexture.texture = hoverTex;
    }

    public virtual void OnMouseExit()
    {
        guiTexture.texture = normalTex;
    }

    public virtual void OnMouseDown()
    {
        Debug.Log("clicked");
    }

    public virtual void Main()
    {
    }
}
