using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ServerTests : IDisposable
{
    /// <summary>
    /// Not readonly, because Restart replaces it.
    /// </summary>
    private GameServer server = Scene.Server();

    public void Dispose() => server.Stop();

    [Fact]
    public void LogInOpensTheMainMenuAndSavesTheUser_ElseLoginFail()
    {
        Scene.Post("userRegister.do", "id=alice&psw=pw");
        Scene.Start();
        Scene.LogIn("alice", "wrong");
        Assert.Equal(new[] { "LoginFail_PopUp", "LoginPanel" }, Scene.OpenPanels());
        Assert.Null(UserInfo.Instance.userModel);

        Program.Do("click CloseButton");
        Scene.LogIn("alice", "pw");
        Assert.Equal(new[] { "MainMenuPanel" }, Scene.OpenPanels());
        Assert.Equal("alice", UserInfo.Instance.userModel.userName);
        // The saved user file holds the password as JSON.
        Assert.Contains("\"psw\":\"pw\"", File.ReadAllText(Application.persistentDataPath + "//UserModel"));
    }

    [Fact]
    public void StartLogsInAgainFromTheSavedUser()
    {
        Scene.Post("userRegister.do", "id=alice&psw=pw");
        Scene.Start();
        Scene.LogIn("alice", "pw");
        // Starting again on the same data folder finds the saved user and reaches the main menu
        // without any typing.
        Scene.Start(Application.persistentDataPath);
        Assert.Equal(new[] { "MainMenuPanel" }, Scene.OpenPanels());
    }

    [Fact]
    public void RegisterSucceedsOnceForAnId()
    {
        Scene.Start();
        Program.Do("type IDField bob");
        Program.Do("type PswField pw");
        Program.Do("click RegisterButton");
        Assert.Equal(new[] { "LoginPanel", "RegisterSuccess_PopUp" }, Scene.OpenPanels());
        Program.Do("click CloseButton");
        // The first registration took the id bob, so the same form now fails.
        Program.Do("click RegisterButton");
        Assert.Equal(new[] { "LoginPanel", "RegisterFail_PopUp" }, Scene.OpenPanels());
    }

    [Fact]
    public void HeartBeatFailsOnceTheServerSignedTheUserOut()
    {
        Scene.Post("userRegister.do", "id=alice&psw=pw");
        Scene.Start();
        Scene.LogIn("alice", "pw");
        Assert.DoesNotContain("HeartBeatFail_PopUp", Scene.OpenPanels());
        Scene.Post("userLogout", "id=alice");
        // Skipping ahead lets a heartbeat run, and Settle lets its failure show as a pop-up.
        Host.Skip(30);
        Program.Settle();
        Assert.Contains("HeartBeatFail_PopUp", Scene.OpenPanels());
    }

    [Fact]
    public void QuitSignsOutAndStopsTheHeartBeat_OnlyWhenSignedIn()
    {
        Scene.Start();
        Host.Quit();
        // With no one signed in, quitting leaves nothing pending.
        Assert.False(Host.Busy);

        Scene.Post("userRegister.do", "id=alice&psw=pw");
        Scene.Start();
        Scene.LogIn("alice", "pw");
        Host.Quit();
        Program.Settle();
        // The server answers FAIL here once the quit has signed alice out.
        Assert.Equal("FAIL", Scene.Post("hello", "id=alice&psw=pw"));
        Host.Skip(30);
        Program.Settle();
        // The heartbeat has stopped, so passing time brings no failure pop-up even though alice is
        // signed out.
        Assert.DoesNotContain("HeartBeatFail_PopUp", Scene.OpenPanels());
    }

    /// <summary>Logs in as carol and matches into a room where bob and alice sit.</summary>
    internal static void EnterRoom()
    {
        Scene.Post("userRegister.do", "id=carol&psw=pw");
        // Bob and alice queue at level 1 first, so carol's matching completes a room of three.
        Scene.Post("gameRoom.do", "id=bob&level=1");
        Scene.Post("gameRoom.do", "id=alice&level=1");
        Scene.Start();
        Scene.LogIn("carol", "pw");
        Program.Do("click MatchingButton");
    }

    [Fact]
    public void MatchingEntersARoomOfThree()
    {
        EnterRoom();
        Assert.Equal(new[] { "GamePanel" }, Scene.OpenPanels());
        Assert.Equal("carol", GameObject.Find("CurPlayerName").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("bob", GameObject.Find("RightPlayerName").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("alice", GameObject.Find("LeftPlayerName").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("房间号:1", GameObject.Find("RoomIDTxt").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Contains("\"name\":\"carol\"", File.ReadAllText(Application.persistentDataPath + "//GameModelJson.json"));
    }

    [Fact]
    public void BidsChooseTheLordAndPutTheIconAtItsSeat()
    {
        EnterRoom();
        Program.Do("click BuQiangButton");
        Scene.Post("gamePrepare.do", "roomID=1&playerID=1&baseScore=0");
        Scene.Post("gamePrepare.do", "roomID=1&playerID=2&baseScore=1");
        Program.Do("wait 1.5");
        Assert.Equal("1", GameObject.Find("ScoreText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("2", GameObject.Find("MultipleText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(GameObject.Find("LeftPlayerIconBG").transform.position, GameObject.Find("LordIcon").transform.position);
    }

    /// <summary>Restarts the server on its port; it has forgotten every room.</summary>
    private void Restart()
    {
        server.Stop();
        // The port is read back from GAME_SERVER, so the game keeps reaching the new server.
        server = new GameServer(int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER").Split(':')[1]));
        server.Start();
    }

    [Fact]
    public void AFailedWaitForTheLordAsksAgainForItsRoom_AFailedBidEndsWithoutError()
    {
        EnterRoom();
        Program.Do("click BuQiangButton");
        // The restarted server knows no rooms, so the client's wait for the lord fails. The posts
        // below rebuild room 1 and finish the bidding, and the lord icon then shows that the
        // client found its room again.
        Restart();
        Program.Do("wait 1.5");
        Scene.Post("gameRoom.do", "id=bob&level=1");
        Scene.Post("gameRoom.do", "id=alice&level=1");
        Scene.Post("gameRoom.do", "id=carol&level=1");
        Scene.Post("gamePrepare.do", "roomID=1&playerID=1&baseScore=0");
        Scene.Post("gamePrepare.do", "roomID=1&playerID=2&baseScore=1");
        Scene.Post("gamePrepare.do", "roomID=1&playerID=3&baseScore=0");
        Program.Do("wait 1.5");
        Assert.Equal(GameObject.Find("LeftPlayerIconBG").transform.position, GameObject.Find("LordIcon").transform.position);

        Restart();
        EnterRoom();
        // This restart makes carol's pass fail, and console output is captured to check that no
        // error is logged.
        Restart();
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Program.Do("click BuQiangButton");
        Program.Do("wait 1.5");
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.DoesNotContain("Error", log.ToString());
    }
}
