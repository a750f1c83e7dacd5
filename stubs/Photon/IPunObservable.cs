// Stand-in for Photon PUN classic: the PUN type IPunObservable, moved here from src.
using UnityEngine;

/// <summary>Defines the OnPhotonSerializeView method to make it easy to implement correctly for observing scripts.</summary>
public interface IPunObservable
{
    /// <summary>
    /// Implementations write when the stream is writing and otherwise read, in the same order.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
