// Stand-in for Photon PUN classic: the PUN type OwnershipOption, moved here from src.
using UnityEngine;

public enum OwnershipOption
{
    /// <summary>
    /// Fixed is first, so it is 0 and the default value.
    /// </summary>
    Fixed,
    Takeover,
    Request
}
