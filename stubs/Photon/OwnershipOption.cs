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
