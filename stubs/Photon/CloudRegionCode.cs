// Stand-in for Photon PUN classic: the PUN type CloudRegionCode, moved here from src.
public enum CloudRegionCode
{
    /// <summary>
    /// Values are not in declaration order: au is 5 and none is 4.
    /// </summary>
    eu = 0,
    us = 1,
    asia = 2,
    jp = 3,
    au = 5,
    none = 4
}
