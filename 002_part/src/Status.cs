/*
 * Serializable enum of six status values, Race 0 through Back 5.
 */
using System;

[Serializable]
public enum Status
{
    Race = 0,
    Rate = 1,
    More = 2,
    Facebook = 3,
    Start = 4,
    Back = 5,
}
