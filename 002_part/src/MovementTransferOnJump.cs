/*
 * Serializable enum of four jump movement transfer modes, numbered 0 to 3.
 */
using System;

[Serializable]
public enum MovementTransferOnJump
{
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3,
}
