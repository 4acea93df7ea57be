/*
 * Checks start-up from two sides. One test launches the built Host.dll as a child process, types
 * commands on its standard input and searches everything it printed. The other runs the game
 * in-process with a bundle URL that cannot be read, then searches the collected log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

public class BootTests
{
    [Fact]
    public void HostBootsTheGameFromItsBundleAndShowsTheLoginScreen()
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        info.WorkingDirectory = AppContext.BaseDirectory;
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        using (Process host = Process.Start(info))
        {
            // Reading starts before any command is written, so the output pipe keeps draining
            // while the host runs and a full pipe cannot stall it.
            Task<string> read = host.StandardOutput.ReadToEndAsync();
            host.StandardInput.WriteLine("show");
            host.StandardInput.WriteLine("quit");
            // Waits at most one minute; on timeout the whole process tree is killed before the
            // assert fails.
            bool exited = host.WaitForExit(60000);
            if (!exited)
            {
                host.Kill(true);
            }
            Assert.True(exited);
            string output = read.Result;
            Assert.Contains("LoadGameAll URL: file://", output);
            Assert.Contains("Any/android/DragonClient.unity3d", output);
            Assert.Contains("GameMain.StartUp", output);
            Assert.Contains("UI_LoginServer", output);
        }
    }

    [Fact]
    public void AFailedBundleDownloadIsReportedWithItsError()
    {
        try
        {
            // The callback writes a settings.json whose RemoteAssetUrl names a missing folder; the
            // expected error shows the bundle path appended to that URL.
            GameRun.Start(() => File.WriteAllText(Path.Combine(UnityEngine.StandIn.AssetsPath, "settings.json"), "{\"RemoteAssetUrl\": \"file:///missing/\"}"));
            new UnityEngine.GameObject("GameEntry").AddComponent<GameEntry>();
            UnityEngine.StandIn.Run(1f);
            Assert.Contains("LoadGameAll error: cannot read file:///missing/Any/android/DragonClient.unity3d", GameRun.Log);
            Assert.DoesNotContain("NullReferenceException", GameRun.Log);
        }
        finally
        {
            // Stop runs even after a failed assert, so no game is left running for the next test.
            GameRun.Stop();
        }
    }
}
