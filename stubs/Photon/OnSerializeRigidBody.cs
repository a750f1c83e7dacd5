// Stand-in for Photon PUN classic: the PUN type OnSerializeRigidBody, moved here from src.
using UnityEngine;

/// <summary>Defines a few options how the Rigidbody gets serialized.</summary>
public enum OnSerializeRigidBody
{
    /// <summary>Sync only velocity.</summary>
    OnlyVelocity = 0,

    /// <summary>Sync only angular velocity.</summary>
    OnlyAngularVelocity = 1,

    /// <summary>Sync velocity and angular velocity, in that order.</summary>
    All = 2,
}
