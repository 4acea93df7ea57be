/*
 * Drives the game's screens end to end. Each test starts the game with GameRun, in the city for
 * the card, gun and sell screens, and opens a frame through Mgr.UI. It then reads labels and
 * sprites back by scene path. StandIn.Run and StandIn.Frame move time forward, so timed closes,
 * tweens, held buttons and cleanup that lands a frame later can be observed. Dispose stops the
 * game after every test, so no opened frame carries over to the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The readme, learn-skill, player card, gun selection and sell screens
// opened through Mgr.UI after the game starts, the UINumber factories, and RoleAttackBase's timers.
public class ScreenTests : IDisposable
{
    public void Dispose()
    {
        GameRun.Stop();
    }

    /// <summary>
    /// GetField with NonPublic finds only private fields declared on the runtime type itself, not
    /// those of a base class. A wrong name makes GetField return null, so the test fails with a
    /// NullReferenceException rather than an assertion.
    /// </summary>
    private static object Field(object obj, string name)
    {
        return obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
    }

    private static string Text(string path)
    {
        // GameObject.Find skips inactive objects, so a hidden or missing label also ends in a
        // NullReferenceException.
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void ReadmeShowsTextAtItsPosAndCloses()
    {
        GameRun.Start();
        // Entry 2 places the frame at (-120, 40, 0) and gives it the VIP wording.
        Mgr.UI.Active(FrameID.FRAME_README, 2);
        GameObject frame = GameObject.Find("UIRoot/UI_Readme");
        Assert.Equal(new Vector3(-120, 40, 0), frame.transform.localPosition);
        Assert.Equal("VIP help", Text("UIRoot/UI_Readme/Label_ReadmeTitle"));
        Assert.Equal("Pick a VIP pack.\nDiamonds arrive by mail.", Text("UIRoot/UI_Readme/Label_ReadmeText"));

        // An unknown entry such as 99 leaves the position and title from entry 2 in place, so the
        // frame keeps its last contents rather than clearing them.
        Mgr.UI.Active(FrameID.FRAME_README, 99);
        Assert.Equal(new Vector3(-120, 40, 0), frame.transform.localPosition);
        Assert.Equal("VIP help", Text("UIRoot/UI_Readme/Label_ReadmeTitle"));

        GameRun.Click("UIRoot/UI_Readme/Close_Readme");
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_README));

        // The flag is read during Active, because the Noble wording is asserted after finally has
        // cleared it. Clearing it in finally keeps a failing Active from leaving it set for later
        // tests.
        InitServerConfig.bIosReview = true;
        try
        {
            Mgr.UI.Active(FrameID.FRAME_README, 2);
        }
        finally
        {
            InitServerConfig.bIosReview = false;
        }
        Assert.Equal("Noble help", Text("UIRoot/UI_Readme/Label_ReadmeTitle"));
        Assert.Equal("Pick a Noble pack.\nDiamonds arrive by mail.", Text("UIRoot/UI_Readme/Label_ReadmeText"));
    }

    [Fact]
    public void LearnSkillShowsSkillAndClosesAfterThreeSeconds()
    {
        GameRun.Start();
        // The frame takes the skill's table row from CData_Skill, not the bare id 101.
        Mgr.UI.Active(FrameID.FRAME_LEARNSKILL, CData_Skill.GetInstance().GetValue_BySkillID(101));
        Assert.Equal("skill101", GameObject.Find("UIRoot/UI_LearnSkill/UI_Pos/Sprite_SkillIcon").GetComponent<UISprite>().spriteName);
        Assert.Equal("Flame Shot", Text("UIRoot/UI_LearnSkill/UI_Pos/Label_SkillName"));
        Assert.Equal("Fires a burst of flame.\nHits all enemies in a line.", Text("UIRoot/UI_LearnSkill/UI_Pos/Label_SkilInfo"));
        // After 2.9 seconds the frame is still open, and after 3.05 seconds it has closed, so the
        // close lands at three seconds.
        StandIn.Run(2.9f);
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_LEARNSKILL));
        StandIn.Run(0.15f);
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_LEARNSKILL));
    }

    [Fact]
    public void UINumberFactoriesShowUnderRootAndGoAwayWhenTweenEnds()
    {
        GameRun.Start();
        Transform root = Mgr.UI.Root.transform;
        UINumber.CreatUINumber(root, "-12");
        UINumber.CreatUINumberCrit(root, "-99", new Color(1, 0, 0, 1), new Color(1, 1, 0, 1));
        UINumber.CreatUINumberCritEx(root, "-98");
        UINumber.CreatFailureText(root, "Miss");
        // The first field of the semicolon-separated text becomes Label_Item, and an item icon is
        // built under GameObject_iconpos.
        UINumber.CreatUINumberEx(root, "Gold;1001;5");
        // CreatUINumberForFight takes no parent, yet its UI_ShowSkillName object still ends up
        // under UIRoot.
        UINumber.CreatUINumberForFight("Flame Shot", 1f);
        var shown = new[] { "UI_HeromainShowText", "UI_HeromainShowCrit2", "UI_HeromainShowTextFailure", "GetItemSimple", "UI_ShowSkillName" };
        foreach (string name in shown)
        {
            Assert.True(GameObject.Find("UIRoot/" + name), name);
        }
        Assert.Equal("Miss", Text("UIRoot/UI_HeromainShowTextFailure"));
        Assert.Equal("Gold", Text("UIRoot/GetItemSimple/uipos/Label_Item"));
        Assert.True(GameObject.Find("UIRoot/GetItemSimple/uipos/GameObject_iconpos/UI_ItemIcon"));
        Assert.Equal("Flame Shot", Text("UIRoot/UI_ShowSkillName/Title1/Label_ShowSkillName"));

        // After 0.2 seconds no UINumber is left, even with inactive objects counted, while
        // GetItemSimple and UI_ShowSkillName remain. Those two objects therefore carry no UINumber
        // component. The skill name is gone by 1.2 seconds, and GetItemSimple outlives both.
        StandIn.Run(0.2f);
        Assert.Equal(0, root.GetComponentsInChildren<UINumber>(true).Length);
        Assert.True(GameObject.Find("UIRoot/UI_ShowSkillName"));
        StandIn.Run(1f);
        Assert.False(GameObject.Find("UIRoot/UI_ShowSkillName"));
        Assert.True(GameObject.Find("UIRoot/GetItemSimple"));
    }

    /// <summary>
    /// Each call returns a new object, so a test can change one copy without touching data already
    /// handed to the card.
    /// </summary>
    private static PoolHeroDataDB_Simple Rival()
    {
        var data = new PoolHeroDataDB_Simple
        {
            m_uiAccountID = 7001, m_szSrcName = "Rival", m_ucLevel = 12, m_ucGrade = 3, m_ucCommandLv = 2,
            m_ucHeadID = 2, m_ucFrameID = 3, m_ucVIPLv = 1, m_ucPetID = 1, m_ucPetLv = 3, m_uiPower = 4567,
            m_strGroupName = "Dragons",
        };
        // The ids are inserted in the order 3, 12, 1, 404, which differs from the order they are
        // shown in. The card therefore has to sort them rather than keep insertion order.
        foreach (int id in new[] { 3, 12, 1, 404 })
        {
            data.m_heroInfos[id] = new HeroInfo_Simple { m_heroID = id };
        }
        return data;
    }

    [Fact]
    public void PlayerCardShowsPlayerOpensChatAndCloses()
    {
        GameRun.StartInCity();
        Mgr.UI.Active(FrameID.FRAME_PLAYERINFO);
        CPlayerInfo card = Mgr.UI.GetPanel<CPlayerInfo>(FrameID.FRAME_PLAYERINFO);
        card.InitData(3, Rival());
        const string p = "UIRoot/UI_PVPPlayerInt/";
        // The labels pair with the data: level 12, grade 3 as Dan, command level 2 as Lord, the
        // guild name with a "Guild: " prefix, and power 4567.
        Assert.Equal(new[] { "Rival", "12", "3", "2", "3", "Guild: Dragons", "4567" },
            new[] { "Label_PlayerName", "Label_PlayerLevel", "Label_PlayerDan", "Label_PlayerLord", "Label_PlayerNum", "Label_Union", "Label_PlayerFight1" }.Select(n => Text(p + n)));
        Assert.Equal("lord_2", GameObject.Find(p + "Sprite_PlayerLord").GetComponent<UISprite>().spriteName);
        Assert.Equal("head_2", GameObject.Find(p + "PlayerIcon/UI_PlayerIcon/Sprite_PlayerHead").GetComponent<UISprite>().spriteName);
        Assert.Equal("frame_3", GameObject.Find(p + "PlayerIcon/UI_PlayerIcon/Sprite_Baner1").GetComponent<UISprite>().spriteName);
        Assert.True(GameObject.Find(p + "PlayerIcon/UI_PlayerIcon/Sprite_Vip"));
        Assert.Equal("pet_1b", GameObject.Find(p + "TeamSummon1/Sprite_SummonIcon1").GetComponent<UISprite>().spriteName);
        // Heroes by table sort, highest first; hero 1 shows the player's own head; 404 has no entry.
        Transform team = GameObject.Find(p + "TeamGroup1").transform;
        Assert.Equal(3, team.childCount);
        // Slots step 88 units along x from zero: 0, 88, 176.
        Assert.Equal(new[] { "head_2:0", "herohead_12:88", "herohead_3:176" }, Enumerable.Range(0, 3).Select(i => team.GetChild(i))
            .Select(h => h.FindChild("Sprite_HeroHead").GetComponent<UISprite>().spriteName + ":" + h.localPosition.x));

        // Chat opens a whisper addressed to the card's name and account id, which are read from
        // the chat panel's private fields.
        GameRun.Click(p + "Button_Chat");
        CreatePlayerChat chat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        Assert.True(chat.actived);
        Assert.Equal("Rival", Field(chat, "m_strWisperName"));
        Assert.Equal(7001u, Field(chat, "m_uiWisperID"));

        GameRun.Click(p + "Button_Close");
        Assert.False(card.actived);
        // The hero heads are destroyed on close, but the child count drops only a frame later, as
        // Unity's Destroy takes effect at the end of the frame.
        StandIn.Frame();
        Assert.Equal(0, team.childCount);
    }

    [Fact]
    public void PlayerCardShowsShortGuildHidesPetlessSlotAndIgnoresChatWithoutAccount()
    {
        GameRun.StartInCity();
        Mgr.UI.Active(FrameID.FRAME_PLAYERINFO);
        CPlayerInfo card = Mgr.UI.GetPanel<CPlayerInfo>(FrameID.FRAME_PLAYERINFO);
        card.InitData(1, Rival());
        PoolHeroDataDB_Simple data = Rival();
        data.m_uiAccountID = 0;
        data.m_ucPetID = 0;
        data.m_ucVIPLv = 0;
        data.m_strGroupName = "Ace";
        // InitData is called twice on one card, so the second call must replace the first call's
        // contents rather than add to them.
        card.InitData(1, data);
        Assert.True(GameObject.Find("UIRoot/UI_PVPPlayerInt/Label_Union"));
        Assert.False(GameObject.Find("UIRoot/UI_PVPPlayerInt/TeamSummon1"));
        Assert.False(GameObject.Find("UIRoot/UI_PVPPlayerInt/PlayerIcon/UI_PlayerIcon/Sprite_Vip"));
        StandIn.Frame();
        // One child left after a frame shows that the first call's icon was removed rather than
        // stacked with the new one.
        Assert.Equal(1, GameObject.Find("UIRoot/UI_PVPPlayerInt/PlayerIcon").transform.childCount);
        GameRun.Click("UIRoot/UI_PVPPlayerInt/Button_Chat");
        // With account id 0 the Chat button opens nothing.
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_CREATEPLAERCHAT));
    }

    [Fact]
    public void GunSelectionListsGunsMarksSavedAndHandsChoiceToTeam()
    {
        GameRun.StartInCity();
        // Only guns 1 and 2 get levels, 3 and 6. Guns 3 and 4 have none, so they show Sprite_NoGun
        // and hide the level label. The saved choice is gun 1.
        SystemData.m_dicGunLevel.Clear();
        SystemData.m_dicGunLevel[1] = 3;
        SystemData.m_dicGunLevel[2] = 6;
        SystemData.m_GurPVPSelGun = 1;
        CPVPEnter.Instance().m_nPVPActTyp = (int)PVPActType.PVPRankAtt;
        // SELHERO_FRAME is opened first because picking a gun sets m_bShowGun on that panel.
        Mgr.UI.Active(FrameID.SELHERO_FRAME);
        Mgr.UI.Active(FrameID.FRAME_SELGUN);

        Transform list = GameObject.Find("UIRoot/UI_SelGun/GameObject_GunListPanel").transform;
        Assert.Equal(4, list.childCount);
        Transform[] guns = Enumerable.Range(0, 4).Select(i => list.GetChild(i)).ToArray();
        System.Func<Transform, string, bool> on = (g, n) => g.FindChild(n).gameObject.activeSelf;
        // The four slots sit 280 units apart, centred on zero.
        Assert.Equal(new[] { -420f, -140f, 140f, 420f }, guns.Select(g => g.localPosition.x));
        Assert.Equal("gun_1", guns[0].FindChild("m_Sprite_Gun").GetComponent<UISprite>().spriteName);
        Assert.Equal(new[] { "Flame Shot", "Frost Shell", "Thunder Round", "Piercing Bolt" }, guns.Select(g => g.FindChild("Label_Gun").GetComponent<UILabel>().text));
        Assert.Equal("3", guns[0].FindChild("m_Label_GunLevel").GetComponent<UILabel>().text);
        // Only gun 1's description gains an extra line in NGUI colour markup, [ffb93c]…[-]. Guns 3
        // and 4 show their base text alone.
        Assert.Equal("Fires a burst of flame.\nHits all enemies in a line.\n[ffb93c]Damage +15%[-]", guns[0].FindChild("Label_GunDec").GetComponent<UILabel>().text);
        Assert.Equal("Stuns the target for 1 second.", guns[2].FindChild("Label_GunDec").GetComponent<UILabel>().text);
        Assert.Equal("Pierces the first two enemies in its path.", guns[3].FindChild("Label_GunDec").GetComponent<UILabel>().text);
        Assert.Equal(new[] { false, false, true, true }, guns.Select(g => on(g, "Sprite_NoGun")));
        Assert.Equal(new[] { true, true, false, false }, guns.Select(g => on(g, "m_Label_GunLevel")));
        // Only gun 2, at level 6, shows the evolution logo, while gun 1 at level 3 does not.
        Assert.Equal(new[] { false, true, false, false }, guns.Select(g => on(g, "m_Sprite_GunEvoLogo")));
        Assert.Equal(new[] { true, false, false, false }, guns.Select(g => on(g, "Sprite_SelGunOn")));

        // Clicking gun 3, which is not owned, does nothing and the frame stays open. Clicking gun
        // 2 saves it as the choice, closes the frame and flags the hero-select panel.
        guns[2].gameObject.SendMessage("OnClick");
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_SELGUN));
        guns[1].gameObject.SendMessage("OnClick");
        Assert.Equal(2, SystemData.m_GurPVPSelGun);
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_SELGUN));
        Assert.True((bool)Field(Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME), "m_bShowGun"));
        StandIn.Frame();
        // The gun list is emptied one frame after the frame closes.
        Assert.Equal(0, list.childCount);
    }

    [Fact]
    public void SellCountStepsOnTapAndRepeatsWhileHeldAfterOneSecond()
    {
        GameRun.StartInCity();
        Mgr.UI.Active(FrameID.FRAME_SHOWSELL);
        const string label = "UIRoot/UI_ShowSell/Label_SellNum";
        // A tap moves the count by one, starting from 1.
        GameRun.Click("UIRoot/UI_ShowSell/Button_SellUp");
        Assert.Equal("2", Text(label));
        GameRun.Click("UIRoot/UI_ShowSell/Button_SellDown");
        Assert.Equal("1", Text(label));
        // Holding the button does nothing for the first second. After that the count climbs 20 per
        // second, so 1 becomes 21 by two seconds, and releasing stops it.
        StandIn.Input("press UIRoot/UI_ShowSell/Button_SellUp");
        StandIn.Run(1f);
        Assert.Equal("1", Text(label));
        StandIn.Run(1f);
        Assert.Equal("21", Text(label));
        StandIn.Input("release UIRoot/UI_ShowSell/Button_SellUp");
        StandIn.Run(1f);
        Assert.Equal("21", Text(label));

        // Holding the down button for 1.5 seconds gives 10 steps after the one-second wait, so 21
        // becomes 11. One more second would reach -9, but the count stops at 1.
        StandIn.Input("press UIRoot/UI_ShowSell/Button_SellDown");
        StandIn.Run(1.5f);
        Assert.Equal("11", Text(label));
        StandIn.Run(1f);
        Assert.Equal("1", Text(label));
        StandIn.Input("release UIRoot/UI_ShowSell/Button_SellDown");
    }

    [Fact]
    public void RoleAttackTimersScaleCountAndSlowCamera()
    {
        var att = new RoleAttackBase { attack_cd = 3010, sing_time = 40, totalChanTime = 40, chanTime = 60 };
        att.Init(2f);
        // With Init(2f), attack_cd 3010 reads back as 300, and the times 40, 40 and 60 read back
        // as 4, 4 and 6.
        Assert.Equal(new[] { 300, 4, 4, 6 }, new[] { att.GetAttackTime(), att.GetSingTime(), att.GetTotalChanTimetemp(), att.GetChanTimeTemp() });
        att.UpdateAtCd();
        // Channel timers run only once the sing time is out; the total stops at -1.
        Assert.Equal(new[] { 299, 3, 4, 6 }, new[] { att.GetAttackTime(), att.GetSingTime(), att.GetTotalChanTimetemp(), att.GetChanTimeTemp() });
        for (int i = 0; i < 10; i++)
        {
            att.UpdateAtCd();
        }
        // Over eleven ticks in all, the attack time falls by one each tick from 300 to 289, and
        // the sing time from 4 to -7.
        Assert.Equal(new[] { 289, -7, -1, -2 }, new[] { att.GetAttackTime(), att.GetSingTime(), att.GetTotalChanTimetemp(), att.GetChanTimeTemp() });

        int stay;
        Assert.Equal(0, att.GetSlowCamera(out stay));
        // A single value leaves both outputs at 0. With two values, GetSlowCamera returns the
        // first and puts the second in stay.
        att.SetSlowCamera(new[] { 7 });
        Assert.Equal(0, att.GetSlowCamera(out stay));
        Assert.Equal(0, stay);
        att.SetSlowCamera(new[] { 7, 30 });
        Assert.Equal(7, att.GetSlowCamera(out stay));
        Assert.Equal(30, stay);
    }
}
