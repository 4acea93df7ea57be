using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// Requests through AppImpl to the game server stand-in and back through ClientImpl, and the guide
// that entering the city starts.
public class RequestAndTutorialTests : IDisposable
{
    public void Dispose()
    {
        GameRun.Stop();
    }

    private void InCity(string name = null)
    {
        // Eight hex characters of a new GUID give each test a fresh role unless a name is passed.
        GameRun.StartInCity(name ?? "r" + Guid.NewGuid().ToString("N").Substring(0, 8));
        SystemGlobal.s_BattleType = BattleType.BaType_NONE;
        SystemGlobal.s_BattleState = BattleState.BaType_End;
    }

    /// <summary>
    /// Each part is written by its runtime type: byte, int, ushort, or string with a count and no
    /// NUL. Anything else is cast to byte[] and copied raw. For example, Bytes(101, (byte)1) gives
    /// 65 00 00 00 01.
    /// </summary>
    private static byte[] Bytes(params object[] parts)
    {
        Packet pack = new Packet();
        foreach (object part in parts)
        {
            if (part is byte) pack.PutByte((byte)part);
            else if (part is int) pack.PutInt((int)part);
            else if (part is ushort) pack.PutUShort((ushort)part);
            else if (part is string) pack.PutStringNoZeroEnd((string)part);
            else pack.PutBytes((byte[])part);
        }
        return pack.ToArray();
    }

    [Fact]
    public void GuideRunsItsFocusTalkAndWaitSteps_AndTheServerKeepsTheStep()
    {
        // The name is kept so the test can log in again as the same role.
        string name = "g" + Guid.NewGuid().ToString("N").Substring(0, 8);
        InCity(name);
        // A new role starts the guide at once, focused on MissionEnter.
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_FOCUSUI));
        Assert.Equal("MissionEnter", CTutorialFocus.m_target.name);

        GameRun.Click("UIRoot/UI_CityMain/MissionEnter");
        // Bytes(1) is int 1 as 01 00 00 00. The click also sends an empty courage request and
        // moves the guide to step 2.
        Assert.Equal(Bytes(1), GameRun.Sent(RequestCommandCode.REQ_STORY_CONDITION)[0]);
        Assert.Empty(GameRun.Sent(RequestCommandCode.REQ_STORY_COURAGE_MSG)[0]);
        Assert.Equal(2, CTutorial.GetStepId());
        // The talk click moves to step 3, a timed wait. Focus is still up after 1.5 seconds and
        // gone by 2.5, and rookie step 1 is saved with a one-byte request.
        GameRun.Click("UIRoot/ShowTalk");
        Assert.Equal(3, CTutorial.GetStepId());
        StandIn.Run(1.5f);
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_FOCUSUI));
        StandIn.Run(1f);
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_FOCUSUI));
        Assert.Equal(1, SystemData.m_ucRookieStep);
        Assert.Equal(new byte[] { 1 }, GameRun.Sent(MsgID.C2SReqSaveRookieStep, 3).Last());

        // The next login starts from the step the server kept: the guide is done.
        SystemData.m_ucRookieStep = 0;
        GameAllEx.Instance.GotoLoginScene();
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_LOGINSERVER)));
        StandIn.Input("type UIRoot/UI_LoginServer/Input1 " + name);
        GameRun.Click("UIRoot/UI_LoginServer/Button_LoginIn");
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_CITYMAIN)));
        // The step comes back as 1 from the server, and no focus opens.
        Assert.Equal(1, SystemData.m_ucRookieStep);
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_FOCUSUI));
    }

    [Fact]
    public void SkipFinishesTheFocusStepWithoutItsButton()
    {
        InCity();
        // The first step shows its skip button. Skipping moves to step 2 and puts up the talk
        // object without clicking the focused button.
        Assert.True(CTutorialFocus.GetInstance().m_UIinfo.m_Button_Skip.activeInHierarchy);
        GameRun.Click("UIRoot/UI_TutorialFocus/Button_Skip");
        Assert.Equal(2, CTutorial.GetStepId());
        Assert.NotNull(GameObject.Find("ShowTalk"));
    }

    /// <summary>
    /// Builds a step from the given fields and clears its error flag, so it reads as a loaded
    /// entry. It is stored under id and sub id in the live table, replacing any entry already
    /// there.
    /// </summary>
    private static void Step(int id, int sub, int fnshop, string[] condition, string[] args, int pause, int[] skip)
    {
        CData_Tutorial_Element step = new CData_Tutorial_Element { m_ID = id, m_subID = sub, m_fnshop = fnshop, m_condition = condition,
            m_condition1 = new string[0], m_args = args, m_pause = pause, m_skip = skip, m_guidestepok = "" };
        step.SetError(false);
        Dictionary<int, Dictionary<int, CData_Tutorial_Element>> all = CData_Tutorial.GetInstance().GetAll();
        if (!all.ContainsKey(id)) all[id] = new Dictionary<int, CData_Tutorial_Element>();
        all[id][sub] = step;
    }

    [Fact]
    public void GuideStepsWithoutSkipReleaseTheLockAndEndWhenDoneOnArrival()
    {
        InCity();
        Dictionary<int, Dictionary<int, CData_Tutorial_Element>> all = CData_Tutorial.GetInstance().GetAll();
        // The finally removes the added ids even when an assert fails, so later tests see only the
        // shipped table.
        try
        {
            // A button focus step with no skip entry.
            Step(61, 1, 1, new string[0], new[] { "UI_CityMain", "UI_CityMain", "MissionEnter" }, 0, new int[0]);
            // Begin returns true when the guide starts, and this step focuses MissionEnter with no
            // skip entry.
            Assert.True(CTutorial.Begin(61, null));
            Assert.Equal("MissionEnter", CTutorialFocus.m_target.name);

            // A paused wait step, then a focus step with no pause: the lock ends.
            Step(62, 1, 3, new string[0], new[] { "0.5" }, 1, new[] { -1 });
            Step(62, 2, 1, new string[0], new[] { "UI_CityMain", "MissionEnter" }, 0, new[] { -1 });
            // The behaviour on a new object carries the screen-lock flag that the guide sets and
            // clears.
            BetterMain bm = new GameObject("Battle").AddComponent<BetterMain>();
            CTutorial.StartGuide(62, 1, bm);
            // The paused wait step locks the screen. After its 0.5 seconds the guide moves to the
            // focus step with pause 0, which clears the lock.
            Assert.True(bm.m_bTutorilLockScr);
            StandIn.Run(1f);
            Assert.Equal(2, CTutorial.GetStepId());
            Assert.False(bm.m_bTutorilLockScr);

            // An enter-battle step done on arrival with no step after it ends the guide.
            Step(70, 1, 1, new[] { "9", Mgr.Prop.WorldMap.m_passID.ToString(), "1" }, new[] { "UI_CityMain", "MissionEnter" }, 0, new[] { 0 });
            CTutorial.Begin(70, null);
            // The step is done on arrival and has no step after it, so no focus opens and the
            // guide ends.
            Assert.False(Mgr.UI.Actived(FrameID.FRAME_FOCUSUI));
            Assert.False(CTutorial.s_IsActive);
        }
        finally
        {
            all.Remove(70);
            all.Remove(61);
            all.Remove(62);
        }
    }

    [Fact]
    public void BattleRequestsGoOutWithTheBytesTheirCodeBuilds()
    {
        InCity();
        // The three-byte first argument goes out padded with zeros to five bytes, followed by int
        // 7, int 101 and the two bytes.
        Mgr.RPC.Remote.battleBegin(new byte[] { 4, 5, 6 }, 7, 101, 2, 1);
        Assert.Equal(Bytes(new byte[] { 4, 5, 6, 0, 0 }, 7, 101, (byte)2, (byte)1), GameRun.Sent(RequestCommandCode.REQ_BATTLE_BEGIN)[0]);

        // A PvE over reports the combo and break counts as bytes.
        EctypeCondition.s_CombMaxCount = 300;
        EctypeCondition.s_InteruptEnemyCount = 4;
        // Traced: int 101, then bytes 1, 3 and 9. Next comes 300 written as one byte, 300 - 256 =
        // 44, then the break count 4, and an empty string for the null last argument.
        Mgr.RPC.Remote.battleOver(101, 1, 3, 9, null);
        Assert.Equal(Bytes(101, (byte)1, (byte)3, (byte)9, (byte)44, (byte)4, ""), GameRun.Sent(RequestCommandCode.REQ_BATTLE_OVER)[0]);
    }

    [Fact]
    public void PvpOverSendsHeroesBySortAndMultiPvpBySubType()
    {
        InCity();
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.GetInstance().m_BattleHero = new List<SystemGlobal.stBattleHero>
        {
            new SystemGlobal.stBattleHero { nHeroId = 3 }, new SystemGlobal.stBattleHero { nHeroId = 12 }, new SystemGlobal.stBattleHero { nHeroId = 2 },
        };
        SystemData.m_GurPVPSelGun = 6;
        // Heroes 3, 12 and 2 go out as 2, 12, 3 padded with zeros to five bytes, after a leading
        // byte 101 and before the selected gun 6.
        Mgr.RPC.Remote.battleOver(0, 0, 0, 0, null);
        Assert.Equal(Bytes((byte)101, new byte[] { 2, 12, 3, 0, 0 }, (byte)6, ""), GameRun.Sent(RequestCommandCode.REQ_PVP_END)[0]);

        SystemGlobal.s_BattleType = BattleType.BaType_MOREPVP;
        CPVPEnter.Instance().m_listMoreHeroFirstTeam = new List<int> { 1 };
        CPVPEnter.Instance().m_listMoreHeroSecondTeam = new List<int> { 2, 3 };
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;
        Mgr.RPC.Remote.battleOver(0, 1, 0, 0, null);
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_GroupFinal;
        Mgr.RPC.Remote.battleOver(0, 1, 0, 0, null);
        // The group-final end carries byte 1, the hero count 3 as a ushort and both teams' ids in
        // order, and no multi-PvP end request is recorded.
        Assert.Equal(Bytes((byte)1, (ushort)3, new byte[] { 1, 2, 3 }, ""), GameRun.Sent(RequestCommandCode.REQ_GROUP_FINAL_END)[0]);
        Assert.Empty(GameRun.Sent(RequestCommandCode.REQ_MULTI_PVP_END, 0));
        SystemGlobal.s_BattleType = BattleType.BaType_NONE;
    }

    [Fact]
    public void RepliesReachClientImplAndUpdateTheBattleAndRole()
    {
        InCity();
        GameRun.Click("UIRoot/UI_CityMain/MissionEnter");
        // The begin reply sets the state to Start, stores the reply wrap and sets isStartFight.
        Mgr.RPC.Remote.battleBegin(new byte[] { 1 }, 0, 101, 0, 0);
        Assert.True(GameRun.Until(() => SystemGlobal.s_BattleState == BattleState.BaType_Start));
        Assert.NotNull(SystemGlobal.m_battleAtt.m_BattleBeginWrap);
        Assert.True(GameAllEx.isStartFight);

        uint breaks = SystemData.achievesInfo[(int)EAchieveType.xhdnd].uiNowNum;
        // The break count of 5 is added to the achievement once, even though two overs are sent.
        EctypeCondition.s_InteruptEnemyCount = 5;
        Mgr.RPC.Remote.battleOver(101, 1, 0, 0, null);
        Mgr.RPC.Remote.battleOver(101, 1, 0, 0, null);
        Mgr.RPC.Remote.openDropItem(40);
        Mgr.RPC.Remote.reqSweep(3, 101);
        // A sweep count of 256 goes out as byte 0, while the count of 3 sent before it is the one
        // stored for stage 101.
        Mgr.RPC.Remote.reqSweep(256, 101);
        Mgr.RPC.Remote.starAward(2);
        Mgr.RPC.Remote.bossTowerAward(4);
        GameRun.Server.SendAcceptTask(77);
        SystemGlobal.Activity before = SystemGlobal.m_activity;
        Mgr.RPC.Remote.activity();
        // The replies come in the order of the requests: the activity reply comes last.
        Assert.True(GameRun.Until(() => SystemGlobal.m_activity != before && SystemData.m_listTaskID.Contains(77)));
        // Only the first over reply of the battle counts.
        Assert.Equal(BattleState.BaType_End, SystemGlobal.s_BattleState);
        Assert.Equal(breaks + 5, SystemData.achievesInfo[(int)EAchieveType.xhdnd].uiNowNum);
        Assert.Equal(1, SystemData.m_BagData[40]);
        Assert.Equal(Bytes((byte)0, 101), GameRun.Sent(RequestCommandCode.REQ_SWEEP, 2)[1]);
        Assert.Equal(3, SystemData.m_dicSweepCount[101]);
        Assert.Contains(2, SystemData.m_listStarAward);
        Assert.Equal(4, SystemData.m_iBossTowerAwardFloor);
    }

    [Fact]
    public void CompleteTaskIsDroppedDuringTheRewardCooldownAndItsReplyEndsIt()
    {
        InCity();
        TaskFrame task = Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME);
        Mgr.UI.Active(FrameID.TASK_FRAME);
        // With the cooldown on, the request for task 5 is dropped, and task 6 goes out with it
        // off. Turning it back on lets the test see the reply clear it.
        task.m_bGetRewardCD = true;
        Mgr.RPC.Remote.completeTask(5);
        task.m_bGetRewardCD = false;
        Mgr.RPC.Remote.completeTask(6);
        task.m_bGetRewardCD = true;
        // Task 5 would have reached the server before task 6.
        Assert.Equal(Bytes(6), Assert.Single(GameRun.Sent(RequestCommandCode.REQ_COMPLETE_TASK)));
        Assert.True(GameRun.Until(() => !task.m_bGetRewardCD));
    }

    [Fact]
    public void ExploreBeginBringsBackTheCityButtons()
    {
        InCity();
        UI_CityMainLogic.Instance().HideButton();
        // A begin reply with the explore result brings back the city buttons hidden just before
        // and starts no battle.
        Mgr.RPC.Client.BattleBegin(new BattleBeginWrap { m_ucRet = (byte)Enum_BattleBeginRet.BeginRet_Explore });
        Assert.True(UI_CityMainLogic.Instance().m_UIinfo.m_Buttonallpos.activeSelf);
        Assert.NotEqual(BattleState.BaType_Start, SystemGlobal.s_BattleState);
    }
}
