using System;
using System.Diagnostics;
using System.IO;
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
        info.RedirectStandardError = true;
        using (Process host = Process.Start(info))
        {
            host.StandardInput.WriteLine("show");
            host.StandardInput.WriteLine("quit");
            string output = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(60000));
            Assert.Contains("LoadGameAll URL: file://", output);
            Assert.Contains("Any/android/DragonClient.unity3d", output);
            Assert.Contains("GameMain.StartUp", output);
            Assert.Contains("UI_LoginServer", output);
        }
    }
}
