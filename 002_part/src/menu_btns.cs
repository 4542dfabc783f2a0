/*
 * Serializable enum naming five menu buttons, moreGames 0 through Soundbtn 4.
 */
using System;

[Serializable]
public enum menu_btns
{
    moreGames = 0,
    share = 1,
    HuntBtn = 2,
    LikeBtn = 3,
    Soundbtn = 4,
}
