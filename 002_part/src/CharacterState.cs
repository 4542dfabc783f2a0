/*
 * Serializable enum naming five character movement states, numbered 0 to 4.
 */
using System;

[Serializable]
public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
