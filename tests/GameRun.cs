using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game in the test's own process as GameEntry does (without the bundle, so the test
/// reaches the game's classes), and runs its frames.
/// </summary>
public static class GameRun
{
    public static void Start()
    {
        StandIn.Reset();
        StandIn.PersistentDataPath = Path.Combine(Path.GetTempPath(), "dragon-tests-" + Guid.NewGuid().ToString("N"));
        ResPathMgr.Init();
        GUIRoot.Instance.InitUIRoot();
        PreformanceStrategy.Instance.Init();
        new GameMain().StartUp();
        StandIn.Frame();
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
}
