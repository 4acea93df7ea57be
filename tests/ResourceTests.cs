/*
 * Checks that an effect loaded on the Low performance level keeps its children but has them
 * switched off. The constructor writes a prefab text with one root and two children into a fresh
 * temp Resources folder and points StandIn.AssetsPath there. Dispose resets StandIn, points the
 * assets path back to the assets folder under the test output directory and deletes the temp
 * folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The effect loads the screens rest on: on the low performance level a loaded effect is trimmed to
// its root.
public class ResourceTests : IDisposable
{
    /// <summary>
    /// The GUID suffix gives each test instance its own folder, so runs never share or reuse one.
    /// </summary>
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "dragon-res-" + Guid.NewGuid().ToString("N"));

    public ResourceTests()
    {
        StandIn.Reset();
        Directory.CreateDirectory(Path.Combine(m_Dir, "Resources"));
        File.WriteAllText(Path.Combine(m_Dir, "Resources", "fx_restest.prefab"), "fx_restest\n  Glow\n  Sparks\n");
        StandIn.AssetsPath = m_Dir;
    }

    public void Dispose()
    {
        StandIn.Reset();
        StandIn.AssetsPath = Path.Combine(AppContext.BaseDirectory, "assets");
        Directory.Delete(m_Dir, true);
    }

    [Fact]
    public void OnTheLowLevelALoadedEffectIsTrimmedToItsRoot()
    {
        PreformanceStrategy.PreformanceLv level = PreformanceStrategy.Instance.customPreformanceLv;
        PreformanceStrategy.Instance.customPreformanceLv = PreformanceStrategy.PreformanceLv.Low;
        try
        {
            GameObject go = null;
            // The assertions read go at once, so this test needs the callback to have run before
            // AddTaskLoad returns.
            Game.ResourceManager.Instance.AddTaskLoad("fx_restest", o => go = o as GameObject);

            Assert.Equal(2, go.transform.childCount);
            Assert.False(go.transform.FindChild("Glow").gameObject.activeSelf);
            Assert.False(go.transform.FindChild("Sparks").gameObject.activeSelf);
        }
        finally
        {
            PreformanceStrategy.Instance.customPreformanceLv = level;
        }
    }
}
