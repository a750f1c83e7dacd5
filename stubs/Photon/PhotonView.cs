// Stand-in for Photon PUN classic's PhotonView: who owns an object, its RPCs and observed scripts.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A networked object. Views made by PhotonNetwork.Instantiate belong to the player who made them;
/// scene views (ownerId 0) belong to the master client and are known to the others by viewID, or
/// by their path in the scene when viewID is 0. Not in a room, every view is the local player's,
/// except the copies a room left behind until they are destroyed.
/// </summary>
public class PhotonView : Photon.MonoBehaviour
{
    public int viewID;
    public int ownerId;

    public bool isMine
    {
        get
        {
            if (!PhotonNetwork.inRoom)
            {
                return ownerId == 0;
            }
            return ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID;
        }
    }

    public PhotonPlayer owner
    {
        get { return PhotonNetwork.inRoom ? PhotonNetwork.FindPlayer(ownerId) : ownerId == 0 ? PhotonNetwork.player : null; }
    }

    internal string Key
    {
        get
        {
            if (viewID != 0)
            {
                return viewID.ToString();
            }
            string path = name;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            return "/" + path;
        }
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        PhotonNetwork.RPC(this, methodName, target, parameters ?? new object[0]);
    }

    /// <summary>The observed scripts: every one on this object that has OnPhotonSerializeView.</summary>
    internal List<UnityEngine.MonoBehaviour> Observed()
    {
        List<UnityEngine.MonoBehaviour> list = new List<UnityEngine.MonoBehaviour>();
        foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
        {
            if (PhotonNetwork.FindMethod(mb, "OnPhotonSerializeView", 2) != null)
            {
                list.Add(mb);
            }
        }
        return list;
    }
}
