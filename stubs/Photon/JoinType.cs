// Stand-in for Photon PUN classic: the PUN type JoinType, moved here from src.
using UnityEngine;

internal enum JoinType
{
    /// <summary>
    /// Explicit values 0 to 3 stay fixed even if entries are reordered.
    /// </summary>
    CreateGame = 0,
    JoinGame = 1,
    JoinRandomGame = 2,
    JoinOrCreateOnDemand = 3
}
