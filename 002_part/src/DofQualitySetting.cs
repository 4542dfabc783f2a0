/*
 * Serializable enum of three depth-of-field quality levels, numbered 0 to 2.
 */
using System;

[Serializable]
public enum DofQualitySetting
{
    Low = 0,
    Medium = 1,
    High = 2,
}
