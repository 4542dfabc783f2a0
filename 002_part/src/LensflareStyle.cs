/*
 * Serializable enum of three lens flare styles, Ghosting 0 to Combined 2.
 */
using System;

[Serializable]
public enum LensflareStyle
{
    Ghosting = 0,
    Hollywood = 1,
    Combined = 2,
}
