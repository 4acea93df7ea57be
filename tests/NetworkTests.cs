using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// The login jobs through the program as the host runs it: GameEntry loads the game's bundle and
// GameMain starts it, against the game server stand-in started here on a free loopback port.
[Collection("Unity globals")]
public class NetworkTests : IDisposable
{
    private GameServer m_Server = new GameServer(0);
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "dragon-net-" + Guid.NewGuid().ToString("N"));

    public NetworkTests()
    {
        StandIn.Reset();
        m_Server.Start();
        CopyDir(Path.Combine(AppContext.BaseDirectory, "assets"), Path.Combine(m_Dir, "assets"));
        string list = Path.Combine(m_Dir, "assets", "serverlist.json");
        File.WriteAllText(list, File.ReadAllText(list).Replace("\"ser_port\": 9300", "\"ser_port\": " + m_Server.Port));
        StandIn.AssetsPath = Path.Combine(m_Dir, "assets");
        StandIn.PersistentDataPath = Path.Combine(m_Dir, "persistent");
    }

    public void Dispose()
    {
        m_Server.Stop();
        StandIn.Reset();
        StandIn.AssetsPath = Path.Combine(AppContext.BaseDirectory, "assets");
        StandIn.PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        Directory.Delete(m_Dir, true);
    }

    private static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (string dir in Directory.GetDirectories(from))
        {
            CopyDir(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    // Runs frames, with wall time for the socket threads, until done or about five seconds.
    private static bool RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            StandIn.Frame();
            Thread.Sleep(5);
        }
        return done();
    }

    private static bool Shown(string text)
    {
        return StandIn.Show().Contains(text);
    }

    private static void StartGame()
    {
        new GameObject("GameEntry").AddComponent<GameEntry>();
        Assert.True(RunUntil(() => Shown("UI_LoginServer")), StandIn.Show());
    }

    // A static field of the game's own copy of a class (the one GameEntry loaded from the bundle).
    private static object GameStatic(string type, string field)
    {
        Assembly game = GameObject.Find("Mgr").GetComponent("Mgr").GetType().Assembly;
        return game.GetType(type).GetField(field).GetValue(null);
    }

    private static void Login(string name)
    {
        StandIn.Input("type UIRoot/UI_LoginServer/Input1 " + name);
        StandIn.Input("click UIRoot/UI_LoginServer/Button_LoginIn");
    }

    [Fact]
    public void LoginScreenShowsVersionAndRecommendedServer()
    {
        StartGame();
        Assert.Contains("Label_Version [label \"1.02.03\"]", StandIn.Show());
        Assert.Contains("Label_ServerName [label \"Server 11\"]", StandIn.Show());
    }

    [Fact]
    public void LoginByTypedNameFillsTheRoleAndLeavesTheLoginScreen()
    {
        StartGame();
        Login("alice");
        Assert.True(RunUntil(() => !Shown("UI_LoginServer")), StandIn.Show());
        Assert.Equal(true, GameStatic("UnitySystemConf.SystemData", "isLogin"));
        Assert.Equal("alice", GameStatic("UnitySystemConf.SystemData", "m_strName"));
        Assert.Equal(1u, GameStatic("UnitySystemConf.SystemData", "uID"));
        Assert.Equal((short)1, GameStatic("UnitySystemConf.SystemData", "shDialogID"));
        Assert.Equal(1, GameStatic("UnitySystemConf.SystemData", "m_iCreateDayNum"));
        object sceneLoading = GameStatic("UISceneLoading", "Instance");
        Assert.Equal("mainCity", sceneLoading.GetType().GetField("m_SceneType").GetValue(sceneLoading).ToString());
        Assert.Equal("alice", PlayerPrefs.GetString("AccoundID"));
        Assert.Equal("11/", PlayerPrefs.GetString("MyServerID"));
    }

    [Fact]
    public void SecondClickWhileLoggingInDoesNothing()
    {
        StartGame();
        Login("bob");
        StandIn.Input("click UIRoot/UI_LoginServer/Button_LoginIn");
        Assert.True(RunUntil(() => !Shown("UI_LoginServer")), StandIn.Show());
        // One connection verified one token: the stand-in hands out dialog ids from 1.
        Assert.Equal((short)1, GameStatic("UnitySystemConf.SystemData", "shDialogID"));
    }

    [Fact]
    public void RefusedConnectionLeavesTheScreenUsable()
    {
        StartGame();
        int port = m_Server.Port;
        m_Server.Stop();
        Login("carol");
        StandIn.Run(2f);
        Assert.True(Shown("UI_LoginServer"));
        object socket = GameStatic("UnitySystemConf.GameBaseAll", "mjfSorket");
        Assert.Equal(false, socket.GetType().GetMethod("IsConnet").Invoke(socket, null));

        // With the server back, choosing a server and logging in again goes through.
        m_Server = new GameServer(port);
        m_Server.Start();
        StandIn.Input("click UIRoot/UI_LoginServer/Button_ChangeServer");
        StandIn.Input("click UIRoot/UI_LoginServer/Panel1/Button_Server(Clone)");
        StandIn.Input("click UIRoot/UI_LoginServer/Button_LoginIn");
        Assert.True(RunUntil(() => !Shown("UI_LoginServer")), StandIn.Show());
        Assert.Equal("carol", GameStatic("UnitySystemConf.SystemData", "m_strName"));
    }

    [Fact]
    public void SavedDebugLogPreferenceListsErrors()
    {
        PlayerPrefs.SetString("DebugLog", "1");
        StartGame();
        Debug.LogError("something broke");
        Assert.Contains("something broke", (System.Collections.Generic.List<string>)GameStatic("UnitySystemConf.GameBaseAll", "mline"));
    }
}
