// Stands in for the game's server, not the server itself: it listens on 127.0.0.1 at the port
// it is given, keeps its state in memory, works each answer out from the requests and prints
// each request and its answer.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class GameServer
{
    private class Room
    {
        public int level;
        public GameModel model;
        public int[] bids = { -1, -1, -1 };
    }

    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, string> users = new Dictionary<string, string>();
    private readonly HashSet<string> signedIn = new HashSet<string>();
    private readonly List<Room> rooms = new List<Room>();

    public static void Main(string[] args)
    {
        new GameServer(int.Parse(args.Length > 0 ? args[0] : "8080")).Start();
        Console.WriteLine("game server stand-in on 127.0.0.1:" + (args.Length > 0 ? args[0] : "8080"));
        Thread.Sleep(Timeout.Infinite);
    }

    public GameServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                Reply(context);
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() => listener.Close();

    private void Reply(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath.Trim('/');
        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
        string answer;
        try { answer = Answer(path, HttpUtility.ParseQueryString(body)); }
        catch (Exception) { answer = null; }
        Console.WriteLine("server: " + path + " " + body + " -> " + (answer ?? "404"));
        context.Response.StatusCode = answer == null ? 404 : 200;
        byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "");
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    private string Answer(string path, NameValueCollection form)
    {
        string id = form["id"] ?? "", psw = form["psw"] ?? "";
        switch (path)
        {
            case "userRegister.do":
                if (id == "" || psw == "" || users.ContainsKey(id)) return "FAIL";
                users[id] = psw;
                return "OK";
            case "userLogin.do":
                if (!users.TryGetValue(id, out string known) || known != psw) return "FAIL";
                signedIn.Add(id);
                return "OK";
            case "hello":
                return signedIn.Contains(id) && users[id] == psw ? "OK" : "FAIL";
            case "userLogout":
                signedIn.Remove(id);
                return "OK";
            case "gameRoom.do":
                return Seat(id, int.Parse(form["level"]));
            case "gameRoomPlayer.do":
                return LitJson.JsonMapper.ToJson(rooms[int.Parse(form["room"]) - 1].model);
            case "gamePrepare.do":
                return Bid(form);
            default:
                return null;
        }
    }

    /// <summary>Seats the player in the first room of that level with a free seat, a new one where none has.</summary>
    private string Seat(string id, int level)
    {
        Room room = rooms.FirstOrDefault(r => r.level == level && r.model.players.Count < 3);
        if (room == null)
        {
            room = new Room { level = level, model = new GameModel { roomId = rooms.Count + 1, multiple = 1, players = new List<PlayerModel>(), lordCards = new List<BaseCard>() } };
            rooms.Add(room);
        }
        room.model.players.Add(new PlayerModel(id, room.model.players.Count + 1, new List<int>(), 0));
        GameModel reply = new GameModel();
        reply.SetGameModel(room.model);
        reply.players = reply.players.OrderBy(p => p.name != id).ToList();
        return LitJson.JsonMapper.ToJson(reply);
    }

    /// <summary>
    /// Records a seat's bid where one is given (1 bids, 0 passes) and answers with the room; once
    /// all three have bid, the highest bid, the earliest on a tie, is the lord and plays first.
    /// </summary>
    private string Bid(NameValueCollection form)
    {
        Room room = rooms[int.Parse(form["roomID"]) - 1];
        if (form["baseScore"] != null)
        {
            int bid = int.Parse(form["baseScore"]);
            room.bids[int.Parse(form["playerID"]) - 1] = bid;
            room.model.baseScore = Math.Max(room.model.baseScore, bid);
            if (bid == 1) room.model.multiple *= 2;
            if (room.bids.All(b => b >= 0))
                room.model.lordID = room.model.curPlayerID = Array.IndexOf(room.bids, room.bids.Max()) + 1;
        }
        return LitJson.JsonMapper.ToJson(room.model);
    }
}
