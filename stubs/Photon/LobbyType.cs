// Stand-in for Photon PUN classic: the PUN type LobbyType, moved here from src.
using UnityEngine;

/// <summary>Options for optional "default" Lobbies.</summary>
public enum LobbyType : byte
{
    /// <summary>
    /// The explicit values skip 1. Default is 0, the unset value.
    /// </summary>
    Default = 0,

    SqlLobby = 2,

    AsyncRandomLobby = 3
}
