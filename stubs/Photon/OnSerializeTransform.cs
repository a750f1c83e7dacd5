// Stand-in for Photon PUN classic: the PUN type OnSerializeTransform, moved here from src.
using UnityEngine;

/// <summary>Defines which Transform values get serialized.</summary>
public enum OnSerializeTransform
{
    /// <summary>Serialize position only.</summary>
    OnlyPosition,

    /// <summary>Serialize rotation only.</summary>
    OnlyRotation,

    /// <summary>Serialize scale only.</summary>
    OnlyScale,

    /// <summary>Serialize position and rotation.</summary>
    PositionAndRotation,

    /// <summary>Serialize position, rotation and scale.</summary>
    All
}
