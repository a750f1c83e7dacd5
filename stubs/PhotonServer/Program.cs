// Stand-in for the Photon cloud: a small TCP server on the PHOTON_SERVER setting (host:port,
// default 127.0.0.1:5055). One JSON object a line each way. It keeps the lobby and the rooms
// (by name, visible or not, open or not, at most 4 players), numbers the actors, names the master
// client, and relays instantiations, RPCs (keeping buffered ones and instantiations for late
// joiners) and serialize streams to the others in the room. It decides nothing about the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;

public static class Program
{
    private class Client
    {
        public StreamWriter writer;
        public Room room;
        public int actor;
        public string name = "";
        public bool inLobby;
    }

    private class Room
    {
        public string name;
        public bool open = true;
        public bool visible = true;
        public int max = 4;
        public int nextActor = 1;
        public readonly List<Client> players = new List<Client>();
        public readonly List<JsonObject> cache = new List<JsonObject>();
        public int master { get { return players.Count == 0 ? 0 : players[0].actor; } }
    }

    private static readonly object gate = new object();
    private static readonly List<Client> clients = new List<Client>();
    private static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();

    public static void Main()
    {
        string setting = Environment.GetEnvironmentVariable("PHOTON_SERVER");
        if (string.IsNullOrEmpty(setting))
        {
            setting = "127.0.0.1:5055";
        }
        int colon = setting.LastIndexOf(':');
        IPAddress host = setting.Substring(0, colon) == "localhost" ? IPAddress.Loopback : IPAddress.Parse(setting.Substring(0, colon));
        // Every message, including serialize updates, travels over one TCP connection, so each
        // arrives and in order, unlike Photon's usual UDP, which may drop or reorder unreliable
        // updates.
        TcpListener listener = new TcpListener(host, int.Parse(setting.Substring(colon + 1)));
        listener.Start();
        Console.WriteLine("Photon stand-in server listening on " + setting);
        while (true)
        {
            TcpClient tcp = listener.AcceptTcpClient();
            tcp.NoDelay = true;
            new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
        }
    }

    private static void Serve(TcpClient tcp)
    {
        Client c = new Client { writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true, NewLine = "\n" } };
        lock (gate)
        {
            clients.Add(c);
        }
        try
        {
            StreamReader reader = new StreamReader(tcp.GetStream());
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                JsonObject m = JsonNode.Parse(line).AsObject();
                lock (gate)
                {
                    Handle(c, m);
                }
            }
        }
        catch (Exception)
        {
        }
        lock (gate)
        {
            Leave(c);
            clients.Remove(c);
        }
        tcp.Close();
    }

    private static void Handle(Client c, JsonObject m)
    {
        string op = (string)m["op"];
        if (op == "hello" || op == "leave")
        {
            Leave(c);
            c.inLobby = true;
            Send(c, new JsonObject { ["op"] = "lobby" });
            Send(c, RoomList());
        }
        else if (op == "create" || op == "join")
        {
            string name = (string)m["room"] ?? "";
            Room room;
            rooms.TryGetValue(name, out room);
            string error = op == "create"
                ? (room != null ? "32766 A game with the specified id already exist." : null)
                : room == null ? "32758 Game does not exist" : !room.open ? "32764 Game closed" : room.players.Count >= room.max ? "32765 Game full" : null;
            if (c.room != null || error != null)
            {
                error = error ?? "-2 Already in a room";
                Send(c, new JsonObject { ["op"] = "failed", ["of"] = op, ["code"] = int.Parse(error.Split(' ')[0]), ["msg"] = error.Substring(error.IndexOf(' ') + 1) });
                return;
            }
            if (room == null)
            {
                room = new Room { name = name, visible = (bool)m["visible"], open = (bool)m["open"] };
                int max = (int)m["max"];
                // A size from 1 to 3 is kept and any other becomes 4, unlike Photon, where 0 means
                // no limit and sizes above 4 are kept.
                room.max = max > 0 && max < 4 ? max : 4;
                rooms[name] = room;
            }
            c.room = room;
            c.actor = room.nextActor++;
            c.name = (string)m["name"] ?? "";
            c.inLobby = false;
            room.players.Add(c);
            JsonObject joined = Players(room);
            joined["op"] = "joined";
            joined["you"] = c.actor;
            joined["room"] = room.name;
            joined["open"] = room.open;
            joined["visible"] = room.visible;
            joined["max"] = room.max;
            joined["created"] = op == "create";
            Send(c, joined);
            foreach (JsonObject e in room.cache)
            {
                Send(c, e);
            }
            JsonObject players = Players(room);
            players["joined"] = c.actor;
            ToOthers(c, players);
            UpdateLobby();
        }
        else if (c.room == null)
        {
            return;
        }
        else if (op == "props")
        {
            c.room.open = (bool)m["open"];
            c.room.visible = (bool)m["visible"];
            ToOthers(c, new JsonObject { ["op"] = "room", ["open"] = c.room.open, ["visible"] = c.room.visible });
            UpdateLobby();
        }
        else if (op == "inst" || op == "rpc" || op == "ser")
        {
            m["actor"] = c.actor;
            if (op == "inst" || (op == "rpc" && (bool)m["buffered"]))
            {
                c.room.cache.Add(m);
            }
            ToOthers(c, m);
        }
    }

    /// <summary>Takes the client out of its room; its cached events go, and an empty room closes.</summary>
    private static void Leave(Client c)
    {
        Room room = c.room;
        if (room == null)
        {
            return;
        }
        c.room = null;
        room.players.Remove(c);
        room.cache.RemoveAll(e => (int)e["actor"] == c.actor);
        if (room.players.Count == 0)
        {
            rooms.Remove(room.name);
        }
        else
        {
            ToOthers(c, Players(room), room);
        }
        UpdateLobby();
    }

    private static JsonObject Players(Room room)
    {
        JsonArray list = new JsonArray();
        foreach (Client p in room.players)
        {
            list.Add(new JsonObject { ["id"] = p.actor, ["name"] = p.name });
        }
        return new JsonObject { ["op"] = "players", ["players"] = list, ["master"] = room.master };
    }

    private static JsonObject RoomList()
    {
        JsonArray list = new JsonArray();
        foreach (Room r in rooms.Values)
        {
            if (r.visible && r.open)
            {
                list.Add(new JsonObject { ["name"] = r.name, ["count"] = r.players.Count, ["max"] = r.max, ["open"] = r.open });
            }
        }
        return new JsonObject { ["op"] = "rooms", ["rooms"] = list };
    }

    private static void UpdateLobby()
    {
        JsonObject list = RoomList();
        foreach (Client c in clients)
        {
            if (c.inLobby)
            {
                Send(c, list);
            }
        }
    }

    private static void ToOthers(Client from, JsonObject m, Room room = null)
    {
        foreach (Client p in (room ?? from.room).players)
        {
            if (p != from)
            {
                Send(p, m);
            }
        }
    }

    private static void Send(Client c, JsonObject m)
    {
        try
        {
            c.writer.WriteLine(m.ToJsonString());
        }
        catch (Exception)
        {
        }
    }
}
