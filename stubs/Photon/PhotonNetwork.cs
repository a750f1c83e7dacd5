// Stand-in for Photon PUN classic's PhotonNetwork: the members src calls. Online it talks to the
// stand-in server (stubs/PhotonServer, PhotonNetwork.Net.cs); not connected, everything is local.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public static partial class PhotonNetwork
{
    public static readonly PhotonPlayer player = new PhotonPlayer(true, -1, "");
    internal static readonly SortedDictionary<int, PhotonPlayer> players = new SortedDictionary<int, PhotonPlayer>();
    internal static int masterId;
    private static Room currentRoom;
    private static RoomInfo[] roomList = new RoomInfo[0];
    private static int lastViewId;

    public static string playerName
    {
        get { return player.name; }
        set { player.name = value ?? ""; }
    }

    public static bool insideLobby { get; private set; }
    public static bool inRoom { get { return currentRoom != null; } }
    public static Room room { get { return currentRoom; } }
    public static bool isMasterClient { get { return inRoom && masterId == player.ID; } }

    /// <summary>The players in the room by actor number; the local player alone outside a room.</summary>
    public static PhotonPlayer[] playerList
    {
        get
        {
            if (!inRoom)
            {
                return new[] { player };
            }
            PhotonPlayer[] list = new PhotonPlayer[players.Count];
            players.Values.CopyTo(list, 0);
            return list;
        }
    }

    public static PhotonPlayer[] otherPlayers
    {
        get { return Array.FindAll(playerList, p => p != player); }
    }

    public static RoomInfo[] GetRoomList()
    {
        return roomList;
    }

    internal static PhotonPlayer FindPlayer(int id)
    {
        PhotonPlayer p;
        return players.TryGetValue(id, out p) ? p : null;
    }

    /// <summary>Connects to the stand-in server; every region is that server.</summary>
    public static bool ConnectToBestCloudServer(string gameVersion)
    {
        return Connect();
    }

    public static bool ConnectToRegion(CloudRegionCode region, string gameVersion)
    {
        return Connect();
    }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        // CreateRoom and JoinRoom here need insideLobby. PUN also accepts a client that is
        // connected to the master server without having joined a lobby.
        if (!insideLobby)
        {
            Debug.LogError("CreateRoom: not connected to the lobby");
            return false;
        }
        roomOptions = roomOptions ?? new RoomOptions();
        Send(Msg("create", "room", roomName, "name", player.name, "visible", roomOptions.isVisible,
            "open", roomOptions.isOpen, "max", roomOptions.maxPlayers));
        return true;
    }

    public static bool JoinRoom(string roomName)
    {
        if (!insideLobby)
        {
            Debug.LogError("JoinRoom: not connected to the lobby");
            return false;
        }
        Send(Msg("join", "room", roomName, "name", player.name));
        return true;
    }

    public static bool LeaveRoom()
    {
        if (!inRoom)
        {
            return false;
        }
        LeftRoom();
        Send(Msg("leave"));
        return true;
    }

    /// <summary>Instantiates a prefab registered with Resources here and, in a room, on every other client.</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        // Outside a room the prefab is still spawned, locally only, with view ID 0 and owner 0.
        // PUN instead logs an error and returns null unless it is in offline mode.
        int baseId = 0;
        if (inRoom)
        {
            baseId = player.ID * 100000 + lastViewId + 1;
            Send(Msg("inst", "prefab", prefabName, "pos", Encode(position), "rot", Encode(rotation), "id", baseId));
        }
        GameObject go = Spawn(prefabName, position, rotation, baseId, inRoom ? player.ID : 0);
        return go;
    }

    private static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, int baseId, int owner)
    {
        GameObject prefab = Resources.Load<GameObject>(prefabName);
        if (prefab == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate: no prefab registered as \"" + prefabName + "\"");
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab, position, rotation);
        PhotonView[] views = go.GetComponentsInChildren<PhotonView>(true);
        for (int i = 0; i < views.Length; i++)
        {
            views[i].ownerId = owner;
            views[i].viewID = baseId == 0 ? 0 : baseId + i;
            if (baseId != 0)
            {
                networkViews[views[i].viewID.ToString()] = views[i];
            }
        }
        if (owner == player.ID && baseId != 0)
        {
            lastViewId += views.Length;
        }
        if (baseId != 0)
        {
            spawned.Add(new KeyValuePair<int, GameObject>(owner, go));
        }
        return go;
    }

    internal static void RPC(PhotonView view, string methodName, PhotonTargets target, object[] args)
    {
        if (inRoom)
        {
            Send(Msg("rpc", "view", view.Key, "method", methodName, "args", JsonArrayOf(args),
                "buffered", target == PhotonTargets.AllBuffered));
        }
        if (target != PhotonTargets.Others)
        {
            ExecuteRpc(view, methodName, args, true);
        }
    }

    /// <summary>Calls the named method on every script of the view's object that has it.</summary>
    private static void ExecuteRpc(PhotonView view, string methodName, object[] args, bool rethrow)
    {
        bool found = false;
        foreach (UnityEngine.MonoBehaviour mb in view.GetComponents<UnityEngine.MonoBehaviour>())
        {
            // Any method with the RPC's name and argument count is called, whatever its access,
            // where PUN only calls methods marked as RPCs.
            MethodInfo m = FindMethod(mb, methodName, args.Length);
            if (m != null)
            {
                found = true;
                Call(mb, m, args, rethrow);
            }
        }
        if (!found)
        {
            Debug.LogError("PhotonView RPC: no method \"" + methodName + "\" on " + view.name);
        }
    }

    /// <summary>Sends a PUN callback by name to every MonoBehaviour, with its parameters if it takes them.</summary>
    internal static void SendMonoMessage(string methodName, params object[] args)
    {
        foreach (UnityEngine.MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
        {
            MethodInfo m = FindMethod(mb, methodName, -1);
            if (m != null)
            {
                Call(mb, m, args, false);
            }
        }
    }

    /// <summary>A method by name, any access, declared on the type or a base; paramCount -1 takes any.</summary>
    internal static MethodInfo FindMethod(object target, string methodName, int paramCount)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = target.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(flags))
            {
                if (m.Name == methodName && (paramCount < 0 || m.GetParameters().Length == paramCount))
                {
                    return m;
                }
            }
        }
        return null;
    }

    private static void Call(object target, MethodInfo m, object[] args, bool rethrow)
    {
        ParameterInfo[] ps = m.GetParameters();
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            Type type = ps[i].ParameterType;
            object v = i < args.Length ? args[i] : null;
            if (v != null && !type.IsInstanceOfType(v) && v is IConvertible)
            {
                v = Convert.ChangeType(v, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            values[i] = v == null && type.IsValueType ? Activator.CreateInstance(type) : v;
        }
        try
        {
            object result = m.Invoke(target, values);
            if (result is System.Collections.IEnumerator && target is UnityEngine.MonoBehaviour)
            {
                ((UnityEngine.MonoBehaviour)target).StartCoroutine((System.Collections.IEnumerator)result);
            }
        }
        catch (TargetInvocationException e)
        {
            if (rethrow)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            Debug.LogException(e.InnerException);
        }
    }
}
