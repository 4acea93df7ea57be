using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game in the test's own process as GameEntry does (without the bundle, so the test
/// reaches the game's classes), against the game server stand-in on a free loopback port, and runs
/// its frames.
/// </summary>
public static class GameRun
{
    public static GameServer Server;
    private static string s_Dir;

    public static void Start(Action prepare = null)
    {
        Stop();
        StandIn.Reset();
        // The game's statics outlive a run here, as they would not in a new process.
        UnitySystemConf.SystemData.isLogin = false;
        UnitySystemConf.SystemData.shDialogID = -1;
        UnitySystemConf.GameBaseAll.m_bStartReconnect = false;
        UnitySystemConf.GameBaseAll.m_bIsReconnect = false;
        UnitySystemConf.GameBaseAll.mjfSorket = null;
        s_Dir = Path.Combine(Path.GetTempPath(), "dragon-tests-" + Guid.NewGuid().ToString("N"));
        CopyDir(Path.Combine(AppContext.BaseDirectory, "assets"), Path.Combine(s_Dir, "assets"));
        Server = new GameServer(0);
        Server.Start();
        string list = Path.Combine(s_Dir, "assets", "serverlist.json");
        File.WriteAllText(list, File.ReadAllText(list).Replace("\"ser_port\": 9300", "\"ser_port\": " + Server.Port));
        StandIn.AssetsPath = Path.Combine(s_Dir, "assets");
        StandIn.PersistentDataPath = Path.Combine(s_Dir, "persistent");
        if (prepare != null)
        {
            prepare();
        }
        ResPathMgr.Init();
        GUIRoot.Instance.InitUIRoot();
        PreformanceStrategy.Instance.Init();
        new GameMain().StartUp();
        StandIn.Frame();
    }

    /// <summary>
    /// Starts the game and logs in by typed name on the login screen, until the city is open.
    /// </summary>
    public static void StartInCity(string name = "tester")
    {
        Start();
        StandIn.Input("type UIRoot/UI_LoginServer/Input1 " + name);
        Click("UIRoot/UI_LoginServer/Button_LoginIn");
        Assert.True(Until(() => Mgr.UI.Actived(FrameID.FRAME_CITYMAIN)), StandIn.Show());
    }

    public static void Stop()
    {
        if (Server != null)
        {
            Server.Stop();
            Server = null;
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, giving the network threads real time between frames.
    /// </summary>
    public static bool Until(Func<bool> condition, float seconds = 10f)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end)
            {
                return false;
            }
            StandIn.Frame();
            Thread.Sleep(2);
        }
        return true;
    }

    public static void Click(string path)
    {
        Assert.True(StandIn.Input("click " + path));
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
}
