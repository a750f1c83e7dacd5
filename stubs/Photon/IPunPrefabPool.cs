// Stand-in for Photon PUN classic: the PUN type IPunPrefabPool, moved here from src.
using UnityEngine;

/// <summary>
/// Defines an interface for object pooling (which can be used by PhotonNetwork.Instantiate and related methods).
/// </summary>
public interface IPunPrefabPool
{
    /// <summary>
    /// Called to get an instance of a prefab (that supports pooling implicitly).
    /// </summary>
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    /// <summary>
    /// Called to recycle an instance of a prefab (that supports pooling implicitly).
    /// </summary>
    void Destroy(GameObject gameObject);
}
