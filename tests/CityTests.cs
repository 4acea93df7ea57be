/*
 * Drives the city screen after a full login for a freshly created role. Tests change SystemData or
 * SystemGlobal fields, call RefreshView, then read labels, sprites and dot visibility through the
 * panel's m_UIinfo. Button tests click by UIRoot path and check the active frames, sent requests,
 * tips or log lines. Timers run on simulated seconds, and Dispose stops the game after each test.
 */
using System;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The city screen as it opens after login: the role's data, its buttons, red points, countdowns,
// the union tip timer and the screen adapt.
public class CityTests : IDisposable
{
    public void Dispose()
    {
        GameRun.Stop();
    }

    /// <summary>
    /// Looked up afresh on every access, so each test sees the panel of its own game run.
    /// </summary>
    private static UI_CityMainLogic City
    {
        get { return Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN); }
    }

    /// <summary>
    /// activeSelf is the widget's own flag, so the parents' visibility does not count.
    /// </summary>
    private static bool Shown(UIWidget dot)
    {
        return dot.gameObject.activeSelf;
    }

    private void Click(string name)
    {
        GameRun.Click("UIRoot/UI_CityMain/" + name);
    }

    [Fact]
    public void CityShowsTheRole()
    {
        GameRun.StartInCity("bob");
        UI_CityMainUI ui = City.m_UIinfo;
        // The name comes wrapped in colour markup.
        Assert.Equal("[3cff3c]bob[-]", ui.m_Label_AvatarName.text);
        Assert.Equal("1", ui.m_Label_AvatarLevel.text);
        Assert.Equal("0", ui.m_Label_VipLevel.text);
        Assert.Equal("120", ui.m_Label_PowerNum.text);
        Assert.Equal("head_1", ui.m_Head_Avatar.spriteName);
        Assert.Equal("common_quality_1", ui.m_HeadQuality_Avatar.spriteName);
        Assert.Equal("Knight", ui.m_Label_AvatarTitle.text);
        Assert.Equal("lord_1", ui.m_Sprite_Duke.spriteName);
        // Frames above 1 come from the head table.
        SystemData.m_ucFrameID = 2;
        City.RefreshView();
        // A frame above 1 replaces the quality sprite common_quality_1 with frame_2.
        Assert.Equal("frame_2", ui.m_HeadQuality_Avatar.spriteName);
    }

    [Fact]
    public void ButtonsOpenTheirFrames()
    {
        GameRun.StartInCity();
        // Level 30 clears the level gates the later clicks would otherwise meet (the union button
        // opens at 30).
        SystemData.m_ucLevel = 30;
        var frames = new (string, FrameID)[]
        {
            ("Button_Mail", FrameID.FRAME_SYSMAIL), ("Pvp", FrameID.FRAME_PVPENTER),
            ("Activitypos/Signin", FrameID.FRAME_BUSINESSACT), ("Buttonallpos/Button_Shop", FrameID.FRAME_SHOPMGR),
            ("Button_chatinto", FrameID.FRAME_CREATEPLAERCHAT), ("Activitypos/DaliyRecharge", FrameID.FRAME_BUSACDAYRECHARGE),
            ("Buttonallpos/Lead", FrameID.FRAME_ROlEFRAME), ("Activitypos/GrowFounds", FrameID.FRFRAME_GROWFUND),
            ("War", FrameID.FRAME_WARENTER),
            ("Activitypos/Button_TurnTable", FrameID.FRAME_BUSINESSACT), ("Button_FestivalActivity", FrameID.FRAME_FESTIVALACTIVITY),
            ("Activitypos/Button_NewServerActivity", FrameID.FRAME_NEWSERVERACTIVITY), ("Activitypos/Button_RechargeGift", FrameID.UI_RechargeGiftNew),
            ("Buttonallpos/Button_ArmyGroup", FrameID.FRAME_UNION), ("Avatar/VipLevel_Avatar", FrameID.FRAME_RECHARGEVIP),
            ("Activitypos/Button_NewSever", FrameID.FRAME_POSTER),
        };
        foreach ((string path, FrameID id) in frames)
        {
            // All frames but the city are closed before each click, so the assert sees only what
            // that click opened.
            Mgr.UI.DeActiveAll(new[] { FrameID.FRAME_CITYMAIN });
            Click(path);
            Assert.True(Mgr.UI.Actived(id), path);
        }
        // The seven-day act frame must also be active, though no clicked path is paired with it.
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_SEVENDAYACT));
        // Frames whose panel nothing names are logged.
        foreach (string path in new[] { "Avatar/Button_AvatarMain", "Buttonallpos/bag", "Buttonallpos/HeroList", "HardChallenge", "Buttonallpos/Button_Summon", "Buttonallpos/Gun", "Activitypos/FirstRecharge" })
        {
            Click(path);
        }
        // These ids follow the paths above in the same order, one log line per click.
        foreach (FrameID id in new[] { FrameID.FRFRAME_PlAYERHEAD, FrameID.FRAME_BAG, FrameID.FRAME_HEROLIST, FrameID.FRAME_HARDCHALLENGEMAIN, FrameID.FRAME_SUMMON, FrameID.FRAME_GUNSKILLMAIN, FrameID.FRAME_RECHARGEFIRST })
        {
            Assert.Contains("no panel registered for " + id, GameRun.Log);
        }
        // After the first recharge the recharge button takes its place.
        SystemGlobal.m_activity.m_ucForever[0] = 1;
        City.RefreshView();
        Assert.False(City.m_UIinfo.m_FirstRecharge.activeSelf);
        Mgr.UI.DeActive(FrameID.FRAME_RECHARGEVIP);
        Click("Activitypos/Recharge");
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_RECHARGEVIP));
        // At level 10 the level gift button appears and opens the recharge gift frame.
        SystemData.m_ucLevel = 10;
        City.RefreshView();
        Mgr.UI.DeActive(FrameID.UI_RechargeGiftNew);
        Click("Activitypos/Button_LevelGift");
        Assert.True(Mgr.UI.Actived(FrameID.UI_RechargeGiftNew));
    }

    [Fact]
    public void ButtonsSendTheirRequests()
    {
        GameRun.StartInCity();
        Click("MissionEnter");
        Assert.NotEmpty(GameRun.Sent(RequestCommandCode.REQ_STORY_CONDITION));
        // The mission button also sets the world map's pass to 101.
        Assert.Equal(101, Mgr.Prop.WorldMap.m_passID);
        // The task, rank and hall of fame wait for their stage and level, with a tip.
        Click("Buttonallpos/Task");
        Click("Famous");
        Click("Button_Rank");
        Assert.False(Mgr.UI.Actived(FrameID.TASK_FRAME));
        Assert.Contains("Tasks open after stage 10 of map 1.", StandIn.Show());
        Assert.Contains("Opens at level 10.", StandIn.Show());
        SystemData.m_ucNowOrdinaryEctypeIndex = 10;
        SystemData.m_ucLevel = 10;
        Click("Buttonallpos/Task");
        Click("Famous");
        Click("Button_Rank");
        Assert.True(Mgr.UI.Actived(FrameID.TASK_FRAME));
        // With both gates met, the task frame opens and the hall-of-fame and PvP info requests are
        // sent.
        Assert.NotEmpty(GameRun.Sent(MessageKind.CS_MSGID_RequestHallFameInfo));
        Assert.NotEmpty(GameRun.Sent(MessageKind.CS_MSGID_RequestPVPInfo));
        // The union button first shows its level tip, and at level 30 it requests the union data.
        Click("Buttonallpos/Button_ArmyGroup");
        Assert.Contains("Opens at level 30.", StandIn.Show());
        SystemData.m_ucLevel = 30;
        Click("Buttonallpos/Button_ArmyGroup");
        Assert.NotEmpty(GameRun.Sent(MessageKind.CS_MSGID_RequestUnionData));
        // The open act shop's button opens that shop.
        Click("Activitypos/ActShopID4");
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_BUSEXCHANGESHOP));
        Assert.NotEmpty(GameRun.Sent(MessageKind.CS_MSGID_RequestActShopInfo));
        Assert.Equal("Arena Shop", City.m_UIinfo.m_Label_ActShopName.text);
        Click("Buttonallpos/Button_Bar");
        // The bar button starts loading the bar scene instead of opening a frame.
        Assert.Equal(SceneType.BarScene, UISceneLoading.Instance.m_SceneType);
    }

    [Fact]
    public void MainCityButtonFoldsTheColumnWithItsRedPoint()
    {
        GameRun.StartInCity();
        UI_CityMainUI ui = City.m_UIinfo;
        // With the free-summon time set to uint.MaxValue, no dot in the column shows at the start.
        SystemData.m_uiFreeSummonTime = uint.MaxValue;
        City.RefreshView();
        // The first click folds the column: the flag goes false, the plus sprite shows and the
        // background hides.
        Click("Buttonallpos/Button_MainCity");
        Assert.False(City.m_bMainCityBtnOpen);
        Assert.True(Shown(ui.m_Sprite_plus));
        Assert.False(Shown(ui.m_Background_MainCity));
        // No dot in the column: the hidden task dot does not count.
        Assert.False(Shown(ui.m_Sprite_MainCityRed));
        Click("Buttonallpos/Button_MainCity");
        Assert.True(City.m_bMainCityBtnOpen);
        // Once a column dot is visible, folding shows the main-city dot, and unfolding hides it
        // again.
        City.SetPointVisible(true);
        Click("Buttonallpos/Button_MainCity");
        Assert.True(Shown(ui.m_Sprite_MainCityRed));
        Click("Buttonallpos/Button_MainCity");
        Assert.False(Shown(ui.m_Sprite_MainCityRed));
    }

    [Fact]
    public void RedPointsFollowTheirRules()
    {
        GameRun.StartInCity();
        UI_CityMainUI ui = City.m_UIinfo;
        // A new role starts with the first-recharge, famous and PvP dots off.
        Assert.False(Shown(ui.m_Sprite_FirstRecharge));
        Assert.False(Shown(ui.m_Sprite_Famous));
        Assert.False(Shown(ui.m_Sprite_PvPPoint));
        // VIP exp 1 and level 18 turn all three on.
        SystemData.m_ucVipExp = 1;
        SystemData.m_ucLevel = 18;
        City.RefreshView();
        Assert.True(Shown(ui.m_Sprite_FirstRecharge));
        Assert.True(Shown(ui.m_Sprite_Famous));
        Assert.True(Shown(ui.m_Sprite_PvPPoint));
        // Five kudos given hide the famous dot, while no rest count alone leaves the PvP dot on.
        SystemGlobal.m_activity.m_ucGiveKudoCnt = 5;
        SystemData.m_PVPInfo.ucRestNum = 0;
        City.RefreshView();
        Assert.False(Shown(ui.m_Sprite_Famous));
        Assert.True(Shown(ui.m_Sprite_PvPPoint));
        // A PvP count of 5 turns the PvP dot off.
        SystemData.m_ucPVPCount = 5;
        City.RefreshView();
        Assert.False(Shown(ui.m_Sprite_PvPPoint));
        // The recharge dot shows while a VIP pack up to the player's level is not bought.
        SystemGlobal.m_activity.m_ucForever[0] = 1 | 2;
        SystemData.m_ucVipLv = 1;
        City.RefreshView();
        Assert.True(Shown(ui.m_Sprite_Recharge));
        SystemGlobal.m_activity.m_ucForever[0] |= 4;
        City.RefreshView();
        Assert.False(Shown(ui.m_Sprite_Recharge));
        Assert.False(Shown(ui.m_Sprite_FirstRecharge));
    }

    [Fact]
    public void CountdownsCountDownEachSecond()
    {
        GameRun.StartInCity();
        UI_CityMainUI ui = City.m_UIinfo;
        // The level 10 gift gets its day from the next refresh on.
        SystemData.m_ucLevel = 10;
        City.RefreshView();
        City.RefreshView();
        UILabel[] labels = { ui.m_Label_TurnTableTime, ui.m_Label_ActShopTime, ui.m_Label_NewServerActivityTime, ui.m_Label_RechargeGiftTime, ui.m_Label_LevelGiftTime };
        string[] before = Array.ConvertAll(labels, l => l.text);
        uint start = CTools.Instance().GetSeverTime();
        // The countdowns are redrawn about once a second, by the server clock's whole seconds.
        Assert.True(GameRun.Until(() => labels[0].text != before[0], 2f));
        uint passed = CTools.Instance().GetSeverTime() - start;
        Assert.InRange(passed, 1u, 2u);
        for (int i = 0; i < labels.Length; i++)
        {
            // The level gift shows no days: its full day reads 00:00:00.
            Assert.Equal((Seconds(before[i]) + 86400 - passed) % 86400, Seconds(labels[i].text) % 86400);
        }
    }

    // "[D d ]H:MM:SS" in seconds.
    private static int Seconds(string text)
    {
        // "1 d 02:03:04" splits into "1", "d" and "02:03:04", giving ((1*24+2)*60+3)*60+4 = 93784;
        // without a day part, "02:03:04" gives 7384.
        string[] parts = text.Split(' ');
        string[] hms = parts[parts.Length - 1].Split(':');
        int days = parts.Length > 1 ? int.Parse(parts[0]) : 0;
        return ((days * 24 + int.Parse(hms[0])) * 60 + int.Parse(hms[1])) * 60 + int.Parse(hms[2]);
    }

    [Fact]
    public void UnionTipRequestRepeatsEvery600Seconds()
    {
        GameRun.StartInCity();
        SystemData.m_UnionInfo = new SystemData.UnionInfo();
        SystemData.m_ucLevel = 30;
        // The tip timer starts once union data exists and the level is 30.
        Mgr.UI.Active(FrameID.FRAME_CITYMAIN);
        StandIn.Run(601f);
        // After 601 seconds exactly one tip request has gone out; 600 more bring the total to two.
        Assert.Single(GameRun.Sent(MessageKind.CS_MSGID_ReqGetGroupTip));
        StandIn.Run(600f);
        Assert.Equal(2, GameRun.Sent(MessageKind.CS_MSGID_ReqGetGroupTip, 2).Length);
        // After the city closes, the count stays at two for another 601 seconds.
        City.DeActive();
        StandIn.Run(601f);
        GameRun.Mark();
        Assert.Equal(2, GameRun.Sent(MessageKind.CS_MSGID_ReqGetGroupTip, 0).Length);
    }

    [Fact]
    public void ScreenAdaptMovesFromSavedPlaces()
    {
        GameRun.StartInCity();
        UI_CityMainUI ui = City.m_UIinfo;
        Vector3 avatar = ui.m_Avatar.transform.localPosition;
        Vector3 festival = ui.m_Button_FestivalActivity.transform.localPosition;
        GUIRoot.Instance.GetScreenAdapt().m_fAdaptDeltaX = 10f;
        // Called twice, yet moved by 10 only once: each call places from the saved positions
        // instead of adding to the current ones.
        City.SetScreenAdapt();
        City.SetScreenAdapt();
        Assert.Equal(avatar.x + 10f, ui.m_Avatar.transform.localPosition.x);
        Assert.Equal(festival.x + 10f, ui.m_Button_FestivalActivity.transform.localPosition.x);
        // The adapt object is shared, so its delta is set back for the next tests.
        GUIRoot.Instance.GetScreenAdapt().m_fAdaptDeltaX = 0f;
    }
}
