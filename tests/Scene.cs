using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the scene as the start does, with a persistent data folder of its own.</summary>
static class Scene
{
    public static void Start(string dataPath = null)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        Program.CreateScene();
        Program.Settle();
    }

    public static string[] OpenPanels() => Program.OpenPanels().Select(o => o.name).ToArray();

    /// <summary>A new stand-in server on a free loopback port, which the game is pointed at.</summary>
    public static GameServer Server()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);
        GameServer server = new GameServer(port);
        server.Start();
        return server;
    }

    /// <summary>What another player, or curl, sends to the server.</summary>
    public static string Post(string path, string form) =>
        new HttpClient().PostAsync("http://" + Environment.GetEnvironmentVariable("GAME_SERVER") + "/" + path,
                                   new StringContent(form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;

    public static void LogIn(string id, string psw)
    {
        Program.Do("type IDField " + id);
        Program.Do("type PswField " + psw);
        Program.Do("click LoginButton");
    }

    public static T Get<T>() => Host.liveObjects.Select(o => o.GetComponent<T>()).First(c => c != null);
}
