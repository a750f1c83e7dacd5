using UnityEngine;

public enum GameState
{
    /// <summary>
    /// NULL is 0, the value an unset GameState field holds.
    /// </summary>
    NULL,
    MULTIPLAYER,
    SINGLEPLAYER
}
