// Stand-in for Photon PUN classic: the PUN type ServerConnection, moved here from src.
using UnityEngine;

public enum ServerConnection
{
    /// <summary>
    /// The values are 0, 1 and 2 in declaration order, with MasterServer as the default.
    /// </summary>
    MasterServer, GameServer, NameServer
}
