// Stand-in for Photon PUN classic: the PUN type CustomAuthenticationType, moved here from src.
using UnityEngine;

public enum CustomAuthenticationType : byte
{
    Custom = 0,
    Steam = 1,
    Facebook = 2,
    /// <summary>
    /// None is 255, the byte maximum, well apart from the provider codes 0 to 2.
    /// </summary>
    None = byte.MaxValue

}
