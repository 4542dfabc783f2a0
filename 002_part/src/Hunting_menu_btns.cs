/*
 * Serializable enum naming six hunting menu buttons, with fixed values 0 to 5.
 */
using System;

[Serializable]
public enum Hunting_menu_btns
{
    Prev = 0,
    Hunt = 1,
    Next = 2,
    Neight = 3,
    Day = 4,
    Back = 5,
}
