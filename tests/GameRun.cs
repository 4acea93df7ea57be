using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game in the test's own process as GameEntry does (without the bundle, so the test
/// reaches the game's classes), against the game server stand-in on a free loopback port, and runs
/// its frames. A test class that starts it calls Stop at its end.
/// </summary>
public static class GameRun
{
    public static GameServer Server;
    private static string s_Dir;
    private static List<KeyValuePair<int, byte[]>> s_Received;
    private static StringWriter s_Log;
    private static TextWriter s_LogWriter;
    private static TextWriter s_Console;

    public static void Start(Action prepare = null)
    {
        Stop();
        StandIn.Reset();
        UIEventListener.onClickHook = null;
        // The game's statics outlive a run here, as they would not in a new process.
        UnitySystemConf.SystemData.isLogin = false;
        UnitySystemConf.SystemData.shDialogID = -1;
        UnitySystemConf.GameBaseAll.m_bStartReconnect = false;
        UnitySystemConf.GameBaseAll.m_bIsReconnect = false;
        UnitySystemConf.GameBaseAll.mjfSorket = null;
        UnitySystemConf.SystemData.m_dicGunLevel.Clear();
        s_Console = Console.Out;
        s_Log = new StringWriter();
        s_LogWriter = TextWriter.Synchronized(s_Log);
        Console.SetOut(s_LogWriter);
        s_Dir = Path.Combine(Path.GetTempPath(), "dragon-tests-" + Guid.NewGuid().ToString("N"));
        CopyDir(Path.Combine(AppContext.BaseDirectory, "assets"), Path.Combine(s_Dir, "assets"));
        List<KeyValuePair<int, byte[]>> received = s_Received = new List<KeyValuePair<int, byte[]>>();
        Server = new GameServer(0);
        Server.Received = (id, body) => { lock (received) received.Add(new KeyValuePair<int, byte[]>(id, body)); };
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

    /// <summary>
    /// Stops the server, gives the console back, deletes the run's folder and points the stand-in
    /// at the shipped assets again.
    /// </summary>
    public static void Stop()
    {
        if (Server != null)
        {
            Server.Stop();
            Server = null;
        }
        if (s_Console != null)
        {
            Console.SetOut(s_Console);
            s_Console = null;
        }
        if (s_Dir != null)
        {
            Directory.Delete(s_Dir, true);
            s_Dir = null;
        }
        StandIn.AssetsPath = Path.Combine(AppContext.BaseDirectory, "assets");
        StandIn.PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
    }

    /// <summary>
    /// What the console showed since Start (the game's log and the server's).
    /// </summary>
    public static string Log
    {
        get { lock (s_LogWriter) return s_Log.ToString(); }
    }

    /// <summary>
    /// The bodies of the requests with this id that reached the server since Start, once n of them
    /// have (or 10 s passed).
    /// </summary>
    public static byte[][] Sent(Enum id, int n = 1)
    {
        int msgID = Convert.ToInt32(id);
        Func<byte[][]> bodies = () => { lock (s_Received) return s_Received.Where(p => p.Key == msgID).Select(p => p.Value).ToArray(); };
        Until(() => bodies().Length >= n);
        return bodies();
    }

    /// <summary>
    /// Runs a frame, then sends a request that nothing answers and waits until it reaches the
    /// server: every request sent before it has arrived by then (one TCP stream keeps their order).
    /// </summary>
    public static void Mark()
    {
        StandIn.Frame();
        int marks = Sent((MessageKind)0, 0).Length;
        AppInvoker.CallServer(0);
        Assert.Equal(marks + 1, Sent((MessageKind)0, marks + 1).Length);
    }

    /// <summary>
    /// Runs frames until the condition holds, giving the network threads real time between frames.
    /// </summary>
    public static bool Until(Func<bool> condition, float seconds = 10f)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.Elapsed.TotalSeconds > seconds)
            {
                return false;
            }
            StandIn.Frame();
            Thread.Sleep(2);
        }
        return true;
    }

    /// <summary>
    /// Adds each error logged from now on (until StandIn.Reset) to the list.
    /// </summary>
    public static void CollectErrors(List<string> errors)
    {
        Application.RegisterLogCallback((text, stack, type) =>
        {
            if (type == LogType.Error)
            {
                errors.Add(text);
            }
        });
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
