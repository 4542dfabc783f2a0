/*
 * Serializable enum with two tweak modes: Simple 0, Advanced 1.
 */
using System;

[Serializable]
public enum TweakMode
{
    Simple = 0,
    Advanced = 1,
}
