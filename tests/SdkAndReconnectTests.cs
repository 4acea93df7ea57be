/*
 * Runs SDK login and logout, reconnection, chest and turn-card pushes from the server, and the
 * error-limit prompt against the running game. GameRun.Server is stopped and started to cut and
 * restore the connection. GameRun.Until waits for a condition, and StandIn.Show supplies the
 * failure message. Dispose clears SdkConector's guest flag, sets the SDK type back to -1 and stops
 * the game, so a failed test leaves none of them set.
 */
using System;
using UnityEngine;
using Xunit;

// SDK login and logout, reconnection, server notifications, the error prompt (the back
// key's exit prompt is tested in CToolsTests).
public class SdkAndReconnectTests : IDisposable
{
    public void Dispose()
    {
        SdkConector.ArcSDKShowGuest = false;
        SdkConector.g_nSDKType = -1;
        GameRun.Stop();
    }

    private static bool Active(string path)
    {
        GameObject go = GameObject.Find(path);
        // GameObject.Find already skips inactive objects, so a hidden path and a missing path both
        // give false.
        return go != null && go.activeInHierarchy;
    }

    [Fact]
    public void SdkLoginWithIntranetOffEntersCityAndSdkLogoutReturnsToLoginWithGuestButtons()
    {
        GameRun.Start();
        // With bIntranet off, the login takes the SDK path: SDK type 1, the device id as the uid,
        // and an all-digit name.
        Mgr.Instance.bIntranet = false;
        GameRun.Click("UIRoot/UI_LoginServer/Button_LoginIn");
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_CITYMAIN)), StandIn.Show());
        Assert.Equal(1, SdkConector.g_nSDKType);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, SdkConector.g_strArcUid);
        Assert.Matches("^[0-9]+$", UnitySystemConf.SystemData.m_strName);

        // Logout sets the SDK type back to -1 and swaps the login button for the guest and
        // Facebook buttons.
        SdkConector.SdkLogout();
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_LOGINSERVER)), StandIn.Show());
        Assert.Equal(-1, SdkConector.g_nSDKType);
        Assert.True(Active("UIRoot/UI_LoginServer/Button_Guest"));
        Assert.True(Active("UIRoot/UI_LoginServer/Button_FaceBook"));
        Assert.False(Active("UIRoot/UI_LoginServer/Button_LoginIn"));
    }

    [Fact]
    public void DroppedConnectionRetriesThreeTimesThenExitGoesToLoginOrRetryReconnects()
    {
        GameRun.StartInCity();
        CReconnection panel = Mgr.UI.GetPanel<CReconnection>(FrameID.FRAME_RECONNECTION);
        GameRun.Server.Stop();
        Assert.True(GameRun.Until(() => panel.actived));
        // The first attempt is counted after one frame, then one more every 10 seconds: 2 at 10.5
        // seconds and 3 at 20.5 seconds. Ten seconds after the third attempt, Retry appears
        // instead of a fourth.
        StandIn.Frame();
        Assert.Equal(1, panel.nReconnectionNum);
        StandIn.Run(10.5f);
        Assert.Equal(2, panel.nReconnectionNum);
        StandIn.Run(10f);
        Assert.Equal(3, panel.nReconnectionNum);
        Assert.False(Active("UIRoot/UI_ReLoading/Retry"));
        StandIn.Run(10f);
        Assert.True(Active("UIRoot/UI_ReLoading/Retry/Button_Retry"), StandIn.Show());
        GameRun.Click("UIRoot/UI_ReLoading/Retry/Button_Exit");
        Assert.False(panel.actived);
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_LOGINSERVER));

        GameRun.Server.Start();
        GameRun.Click("UIRoot/UI_LoginServer/Button_LoginIn");
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_CITYMAIN)));
        GameRun.Server.Stop();
        Assert.True(GameRun.Until(() => panel.actived));
        Assert.True(GameRun.Until(() => Active("UIRoot/UI_ReLoading/Retry/Button_Retry")), StandIn.Show());
        // The server is restarted before Retry is clicked, so the retry's single attempt connects.
        GameRun.Server.Start();
        GameRun.Click("UIRoot/UI_ReLoading/Retry/Button_Retry");
        // The retry's own attempt is the first of a new cycle, and the next frame sends no other.
        Assert.Equal(1, panel.nReconnectionNum);
        Assert.True(GameRun.Until(() => !panel.actived), StandIn.Show());
        Assert.True(GameAllEx.Instance.IsConnetServer());
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_CITYMAIN));
    }

    [Fact]
    public void ChestNotificationCountsOnlyWhileChestPanelIsActiveAndTurnCardStampsTime()
    {
        GameRun.StartInCity();
        UnitySystemConf.SystemData.m_heroInfos[12] = new UnitySystemConf.SystemData.HeroInfo();
        UnitySystemConf.SystemData.m_BagData.Remove(5);
        UnitySystemConf.SystemData.m_BagData.Remove(1012);
        Mgr.UI.Active(FrameID.FRAME_ANDUYABOX);
        // The values read as id and count pairs, so item 5 totals 3 + 2 = 5 while item 1012 never
        // reaches the bag.
        GameRun.Server.SendChest(new uint[] { 5, 3, 1012, 1, 5, 2 });
        Assert.True(GameRun.Until(() => UnitySystemConf.SystemData.m_BagData.ContainsKey(5)));
        Assert.Equal(5, UnitySystemConf.SystemData.m_BagData[5]);
        Assert.False(UnitySystemConf.SystemData.m_BagData.ContainsKey(1012));
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_GETHERO));
        Assert.False(Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).NewHero);

        // With the chest panel closed, a push of 5×4 leaves the count at 5. The turn-card push
        // sets a time within one second of the server time.
        Mgr.UI.DeActive(FrameID.FRAME_ANDUYABOX);
        UnitySystemConf.SystemData.m_uiTurnCardCDServerTime = 0;
        GameRun.Server.SendChest(new uint[] { 5, 4 });
        GameRun.Server.SendTurnCard(new int[0]);
        Assert.True(GameRun.Until(() => UnitySystemConf.SystemData.m_uiTurnCardCDServerTime != 0));
        Assert.Equal(CTools.Instance().GetSeverTime(), UnitySystemConf.SystemData.m_uiTurnCardCDServerTime, 1.0);
        Assert.Equal(5, UnitySystemConf.SystemData.m_BagData[5]);
    }

    [Fact]
    public void RestartPromptShowsAtErrorLimitAndConfirmRestarts()
    {
        GameRun.Start();
        GameAllEx game = GameAllEx.Instance;
        int limit = int.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("CodeErrorLimit").m_Value);
        // Errors up to one below the limit raise no tip, the error that reaches the limit does,
        // and the count then goes back to 0.
        for (int i = 1; i < limit; i++)
        {
            Debug.LogError("counted error");
        }
        StandIn.Frame();
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_SYSTEMTIP));
        Debug.LogError("last counted error");
        StandIn.Frame();
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_SYSTEMTIP));
        Assert.Equal(0, game.m_ErrorCount);

        // Only log text written after the click is searched, so earlier output cannot satisfy the
        // check.
        int logged = GameRun.Log.Length;
        GameRun.Click("UIRoot/UI_SystemTip/Button_Confirm");
        StandIn.Frame();
        Assert.Contains("PluginReStart", GameRun.Log.Substring(logged));
    }
}
