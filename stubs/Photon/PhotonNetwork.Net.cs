// Stand-in for Photon PUN classic's networking: one TCP connection to the stand-in server
// (stubs/PhotonServer), one JSON object a line. Messages are queued by the socket thread and
// handled on the game's frame by a hidden PhotonPump object.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;

public static partial class PhotonNetwork
{
    private static TcpClient connection;
    private static StreamWriter writer;
    private static int generation;
    private static PhotonPump pump;
    private static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
    internal static readonly Dictionary<string, PhotonView> networkViews = new Dictionary<string, PhotonView>();
    private static readonly List<KeyValuePair<int, GameObject>> spawned = new List<KeyValuePair<int, GameObject>>();

    /// <summary>Connects to the PHOTON_SERVER setting (host:port, default 127.0.0.1:5055).</summary>
    private static bool Connect()
    {
        if (connection != null)
        {
            Debug.LogWarning("Photon: already connected");
            return false;
        }
        if (pump == null)
        {
            GameObject go = new GameObject("PhotonMono");
            UnityEngine.Object.DontDestroyOnLoad(go);
            pump = go.AddComponent<PhotonPump>();
        }
        string setting = Environment.GetEnvironmentVariable("PHOTON_SERVER");
        if (string.IsNullOrEmpty(setting))
        {
            setting = "127.0.0.1:5055";
        }
        int colon = setting.LastIndexOf(':');
        TcpClient tcp = new TcpClient { NoDelay = true };
        try
        {
            tcp.Connect(setting.Substring(0, colon), int.Parse(setting.Substring(colon + 1)));
        }
        catch (Exception e)
        {
            Debug.LogWarning("Photon: cannot connect to " + setting + ": " + e.Message);
            // Failure is queued as OnFailedToConnectToPhoton with no arguments. A handler that
            // takes PUN's DisconnectCause parameter gets that type's default value from Call, not
            // a real cause.
            inbox.Enqueue(() => SendMonoMessage("OnFailedToConnectToPhoton"));
            return false;
        }
        connection = tcp;
        writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true, NewLine = "\n" };
        StreamReader reader = new StreamReader(tcp.GetStream());
        int gen = ++generation;
        Thread thread = new Thread(() =>
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JsonObject m = JsonNode.Parse(line).AsObject();
                    inbox.Enqueue(() => { if (gen == generation) Handle(m); });
                }
            }
            catch (Exception)
            {
            }
            inbox.Enqueue(() => { if (gen == generation) Closed(); });
        });
        thread.IsBackground = true;
        thread.Start();
        Send(Msg("hello"));
        return true;
    }

    public static void Disconnect()
    {
        if (connection != null)
        {
            Closed();
        }
    }

    private static void Closed()
    {
        generation++;
        connection.Close();
        connection = null;
        writer = null;
        if (inRoom)
        {
            LeftRoom();
        }
        insideLobby = false;
        roomList = new RoomInfo[0];
        inbox.Enqueue(() => SendMonoMessage("OnDisconnectedFromPhoton"));
    }

    /// <summary>Leaving a room destroys what the network instantiated.</summary>
    private static void LeftRoom()
    {
        foreach (KeyValuePair<int, GameObject> s in spawned)
        {
            UnityEngine.Object.Destroy(s.Value);
        }
        spawned.Clear();
        networkViews.Clear();
        players.Clear();
        currentRoom = null;
        player.ID = -1;
        masterId = 0;
        lastViewId = 0;
        inbox.Enqueue(() => SendMonoMessage("OnLeftRoom"));
    }

    internal static void SendRoomProperties()
    {
        Send(Msg("props", "open", currentRoom.open, "visible", currentRoom.visible));
    }

    private static void Send(JsonObject m)
    {
        if (writer == null)
        {
            return;
        }
        try
        {
            writer.WriteLine(m.ToJsonString());
        }
        catch (IOException)
        {
        }
    }

    private static JsonObject Msg(string op, params object[] pairs)
    {
        JsonObject m = new JsonObject { ["op"] = op };
        for (int i = 0; i < pairs.Length; i += 2)
        {
            object v = pairs[i + 1];
            m[(string)pairs[i]] = v is JsonNode n ? n : v is string s ? s : v is bool b ? b : (JsonNode)(int)v;
        }
        return m;
    }

    /// <summary>Handles the queued messages on the game's frame; every third frame streams the owned views.</summary>
    internal static void Pump(bool serialize)
    {
        Action a;
        while (inbox.TryDequeue(out a))
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        // Owned views are streamed every third frame (see PhotonPump), and only while another
        // player is in the room. PUN instead paces this by its sendRateOnSerialize setting.
        if (serialize && inRoom && players.Count > 1)
        {
            foreach (PhotonView view in UnityEngine.Object.FindObjectsOfType<PhotonView>())
            {
                List<UnityEngine.MonoBehaviour> observed = view.Observed();
                if (!view.isMine || observed.Count == 0)
                {
                    continue;
                }
                JsonArray data = new JsonArray();
                foreach (UnityEngine.MonoBehaviour mb in observed)
                {
                    PhotonStream stream = new PhotonStream(true, null);
                    Call(mb, FindMethod(mb, "OnPhotonSerializeView", 2), new object[] { stream, new PhotonMessageInfo(player, view) }, false);
                    data.Add(JsonArrayOf(stream.data.ToArray()));
                }
                Send(Msg("ser", "view", view.Key, "data", data));
            }
        }
    }

    private static void Handle(JsonObject m)
    {
        int actor = m["actor"] == null ? 0 : (int)m["actor"];
        string op = (string)m["op"];
        if (!inRoom && (op == "players" || op == "room" || op == "inst" || op == "rpc" || op == "ser"))
        {
            return;
        }
        switch (op)
        {
            case "lobby":
                insideLobby = true;
                SendMonoMessage("OnJoinedLobby");
                break;
            case "rooms":
                List<RoomInfo> list = new List<RoomInfo>();
                foreach (JsonNode r in m["rooms"].AsArray())
                {
                    list.Add(new RoomInfo { name = (string)r["name"], playerCount = (int)r["count"], maxPlayers = (int)r["max"], open = (bool)r["open"] });
                }
                roomList = list.ToArray();
                SendMonoMessage("OnReceivedRoomListUpdate");
                break;
            case "failed":
                object[] codeAndMsg = { (short)(int)m["code"], (string)m["msg"] };
                SendMonoMessage((string)m["of"] == "create" ? "OnPhotonCreateRoomFailed" : "OnPhotonJoinRoomFailed", (object)codeAndMsg);
                break;
            case "joined":
                insideLobby = false;
                player.ID = (int)m["you"];
                currentRoom = new Room { name = (string)m["room"], maxPlayers = (int)m["max"] };
                ((RoomInfo)currentRoom).open = (bool)m["open"];
                ((RoomInfo)currentRoom).visible = (bool)m["visible"];
                Players(m, false);
                if ((bool)m["created"])
                {
                    SendMonoMessage("OnCreatedRoom");
                }
                SendMonoMessage("OnJoinedRoom");
                break;
            case "players":
                Players(m, true);
                break;
            case "room":
                ((RoomInfo)currentRoom).open = (bool)m["open"];
                ((RoomInfo)currentRoom).visible = (bool)m["visible"];
                break;
            case "inst":
                Spawn((string)m["prefab"], (Vector3)Decode(m["pos"]), (Quaternion)Decode(m["rot"]), (int)m["id"], actor);
                break;
            case "rpc":
                PhotonView target = FindView((string)m["view"]);
                if (target != null)
                {
                    ExecuteRpc(target, (string)m["method"], DecodeList(m["args"]), false);
                }
                break;
            case "ser":
                PhotonView view = FindView((string)m["view"]);
                if (view == null)
                {
                    break;
                }
                List<UnityEngine.MonoBehaviour> observed = view.Observed();
                JsonArray data = m["data"].AsArray();
                for (int i = 0; i < observed.Count && i < data.Count; i++)
                {
                    PhotonStream stream = new PhotonStream(false, new List<object>(DecodeList(data[i])));
                    Call(observed[i], FindMethod(observed[i], "OnPhotonSerializeView", 2), new object[] { stream, new PhotonMessageInfo(FindPlayer(actor), view) }, false);
                }
                break;
        }
    }

    /// <summary>Takes the room's player list and master; with callbacks, reports who came, went and the new master.</summary>
    private static void Players(JsonObject m, bool callbacks)
    {
        int oldMaster = masterId;
        HashSet<int> ids = new HashSet<int>();
        foreach (JsonNode p in m["players"].AsArray())
        {
            int id = (int)p["id"];
            ids.Add(id);
            if (!players.ContainsKey(id))
            {
                players[id] = id == player.ID ? player : new PhotonPlayer(false, id, (string)p["name"]);
            }
        }
        masterId = (int)m["master"];
        foreach (int id in new List<int>(players.Keys))
        {
            if (!ids.Contains(id))
            {
                PhotonPlayer gone = players[id];
                players.Remove(id);
                spawned.RemoveAll(s =>
                {
                    if (s.Key == id)
                    {
                        UnityEngine.Object.Destroy(s.Value);
                    }
                    return s.Key == id;
                });
                SendMonoMessage("OnPhotonPlayerDisconnected", gone);
            }
        }
        if (callbacks && m["joined"] != null)
        {
            SendMonoMessage("OnPhotonPlayerConnected", FindPlayer((int)m["joined"]));
        }
        if (callbacks && oldMaster != masterId)
        {
            SendMonoMessage("OnMasterClientSwitched", FindPlayer(masterId));
        }
    }

    private static PhotonView FindView(string key)
    {
        PhotonView view;
        if (networkViews.TryGetValue(key, out view) && view != null)
        {
            return view;
        }
        foreach (PhotonView v in UnityEngine.Object.FindObjectsOfType<PhotonView>())
        {
            if (v.Key == key)
            {
                return v;
            }
        }
        return null;
    }

    private static JsonArray JsonArrayOf(object[] values)
    {
        JsonArray a = new JsonArray();
        foreach (object v in values)
        {
            a.Add(Encode(v));
        }
        return a;
    }

    /// <summary>A value as [type name, text]; an array as [type name + "[]", [values]].</summary>
    private static JsonNode Encode(object v)
    {
        CultureInfo inv = CultureInfo.InvariantCulture;
        switch (v)
        {
            case null:
                return null;
            case Array arr:
                object[] items = new object[arr.Length];
                Array.Copy(arr, items, arr.Length);
                return new JsonArray(arr.GetType().GetElementType().Name + "[]", JsonArrayOf(items));
            case Vector3 p:
                return new JsonArray("Vector3", string.Join(",", p.x.ToString("R", inv), p.y.ToString("R", inv), p.z.ToString("R", inv)));
            case Quaternion q:
                return new JsonArray("Quaternion", string.Join(",", q.x.ToString("R", inv), q.y.ToString("R", inv), q.z.ToString("R", inv), q.w.ToString("R", inv)));
            default:
                return new JsonArray(v.GetType().Name, Convert.ToString(v, inv));
        }
    }

    private static object[] DecodeList(JsonNode list)
    {
        JsonArray items = list.AsArray();
        object[] all = new object[items.Count];
        for (int i = 0; i < all.Length; i++)
        {
            all[i] = Decode(items[i]);
        }
        return all;
    }

    private static object Decode(JsonNode n)
    {
        if (n == null)
        {
            return null;
        }
        string type = (string)n[0];
        if (type.EndsWith("[]"))
        {
            object[] items = DecodeList(n[1]);
            Array arr = Array.CreateInstance(TypeOf(type.Substring(0, type.Length - 2)), items.Length);
            Array.Copy(items, arr, items.Length);
            return arr;
        }
        string text = (string)n[1];
        float[] f = type == "Vector3" || type == "Quaternion" ? Array.ConvertAll(text.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture)) : null;
        if (type == "Vector3")
        {
            return new Vector3(f[0], f[1], f[2]);
        }
        if (type == "Quaternion")
        {
            return new Quaternion(f[0], f[1], f[2], f[3]);
        }
        return Convert.ChangeType(text, TypeOf(type), CultureInfo.InvariantCulture);
    }

    private static Type TypeOf(string name)
    {
        // Only Vector3, Quaternion and types in the System namespace can be decoded, and the same
        // holds for array element types. For any other type name that Encode wrote, such as
        // Vector2 or PhotonPlayer, which PUN can send, Type.GetType gives null and the decode
        // throws.
        return name == "Vector3" ? typeof(Vector3) : name == "Quaternion" ? typeof(Quaternion) : Type.GetType("System." + name);
    }
}

/// <summary>Hidden object that handles network messages on the game's frame.</summary>
internal class PhotonPump : UnityEngine.MonoBehaviour
{
    private int frame;

    private void Update()
    {
        PhotonNetwork.Pump(++frame % 3 == 0);
    }
}
