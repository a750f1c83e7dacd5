// Stand-in for Photon PUN classic: the small types src names (players, rooms, streams, targets,
// the PunRPC attribute, PhotonHandler's region and Photon.MonoBehaviour).
using System;
using System.Collections.Generic;

/// <summary>Marks a method that PhotonView.RPC may call (calls are found by name either way).</summary>
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets
{
    All,
    Others,
    AllBuffered
}

/// <summary>A player in the room; the local one is PhotonNetwork.player.</summary>
public class PhotonPlayer
{
    public int ID;
    public readonly bool isLocal;
    public string name;

    public PhotonPlayer(bool isLocal, int id, string name)
    {
        this.isLocal = isLocal;
        ID = id;
        this.name = name;
    }

    public bool isMasterClient { get { return PhotonNetwork.inRoom && PhotonNetwork.masterId == ID; } }

    public override string ToString() { return "#" + ID + " '" + name + "'"; }
}

/// <summary>A room as the lobby lists it.</summary>
public class RoomInfo
{
    public string name { get; internal set; }
    public int playerCount { get; internal set; }
    public int maxPlayers { get; internal set; }
    public bool open { get; internal set; } = true;
    public bool visible { get; internal set; } = true;
}

/// <summary>The room the local player is in; setting open/visible tells the server.</summary>
public class Room : RoomInfo
{
    public new int playerCount { get { return PhotonNetwork.playerList.Length; } }

    public new bool open
    {
        get { return base.open; }
        set { base.open = value; PhotonNetwork.SendRoomProperties(); }
    }

    public new bool visible
    {
        get { return base.visible; }
        set { base.visible = value; PhotonNetwork.SendRoomProperties(); }
    }
}

public class RoomOptions
{
    public bool isVisible = true;
    public bool isOpen = true;
    public int maxPlayers;
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

/// <summary>The values one observed script writes for, or reads from, the others.</summary>
public class PhotonStream
{
    private readonly bool write;
    internal readonly List<object> data;
    private int readPos;

    internal PhotonStream(bool write, List<object> data)
    {
        this.write = write;
        this.data = data ?? new List<object>();
    }

    public bool isWriting { get { return write; } }

    public void SendNext(object obj)
    {
        if (write)
        {
            data.Add(obj);
        }
    }

    public object ReceiveNext()
    {
        if (write || readPos >= data.Count)
        {
            return null;
        }
        return data[readPos++];
    }
}

public struct PhotonMessageInfo
{
    public readonly PhotonPlayer sender;
    public readonly PhotonView photonView;
    public readonly double timestamp;

    public PhotonMessageInfo(PhotonPlayer sender, PhotonView view)
    {
        this.sender = sender;
        photonView = view;
        timestamp = UnityEngine.Time.time;
    }
}

/// <summary>Only the preferred region survives here: a label, since every region is the one server.</summary>
public static class PhotonHandler
{
    public static CloudRegionCode BestRegionCodeInPreferences = CloudRegionCode.eu;
}

namespace Photon
{
    /// <summary>A MonoBehaviour that knows its PhotonView.</summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}
