using UnityEngine;

public enum GameState
{
    /// <summary>
    /// NONE is 0, the value an unset GameState field holds.
    /// </summary>
    NONE,
    MULTIPLAYER,
    SINGLEPLAYER
}
