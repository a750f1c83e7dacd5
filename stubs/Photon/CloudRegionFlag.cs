// Stand-in for Photon PUN classic: the PUN type CloudRegionFlag, moved here from src.
using UnityEngine;

[System.Flags]
public enum CloudRegionFlag
{
    /// <summary>
    /// Bit flags that can be combined. Bit positions differ from the CloudRegionCode values.
    /// </summary>
    eu = 1 << 0,
    us = 1 << 1,
    asia = 1 << 2,
    jp = 1 << 3,
    au = 1 << 4
}
