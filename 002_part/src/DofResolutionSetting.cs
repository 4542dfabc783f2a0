/*
 * Serializable enum of three depth-of-field resolution levels, numbered 0 to 2.
 */
using System;

[Serializable]
public enum DofResolutionSetting
{
    Low = 0,
    Normal = 1,
    High = 2,
}
