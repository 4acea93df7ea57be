/*
 * Exercises the recharge store, the VIP browser, level and recharge gifts, the resource bar and
 * the gift opener as they open from the city. Each test enters the city under its own role name,
 * opens screens by clicking their paths or calling Mgr.UI.Active, and reads the panels' label
 * fields. Frames with no panel class are counted from the UI manager's log through Opened, and
 * requests are read through GameRun.Sent. Dispose stops the run and puts back the shared static
 * state tests change: bag, cash flag, card time, language and the holiday end date.
 */
using System;
using System.Linq;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// Recharge and VIP, recharge gifts, the resource bar and the gift opener, as the city opens them.
public class RechargeTests : IDisposable
{
    public void Dispose()
    {
        GameRun.Stop();
        SystemData.m_BagData.Clear();
        SystemData.m_usCashFlag = 0;
        SystemData.m_uiSMCTime = 0;
        CLanguage.m_CurLanguageID = 0;
        CData_HolidayDate.GetInstance().GetValue_ByType(2).m_EndDate = 2099123105;
    }

    // How often a frame that no panel class stands for was opened (the UI manager logs each).
    private int Opened(FrameID id)
    {
        // Splitting on the whole log line gives n + 1 pieces for n lines, so one logged open
        // splits into two pieces and counts 1. The id is written by its enum name.
        return GameRun.Log.Split("no panel registered for " + id + "\n").Length - 1;
    }

    /// <summary>
    /// Reads one label per tile in the dictionary's key enumeration order. The asserts compare
    /// arrays in that order.
    /// </summary>
    private static string[] Tiles(System.Collections.Generic.Dictionary<GameObject, int> tiles, Func<UI_RechargeInfoUI, string> text)
    {
        return tiles.Keys.Select(go => text(go.GetComponent<UI_RechargeInfoUI>())).ToArray();
    }

    /// <summary>
    /// Looked up on every use, so it follows the panel after the frame is activated again.
    /// </summary>
    private static CRechargeVip Vip
    {
        get { return Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP); }
    }

    private static UI_RechargeVipUI VipUI
    {
        get { return Vip.frameObj.GetComponent<UI_RechargeVipUI>(); }
    }

    [Fact]
    public void StoreListsCardsAndPacksAndPurchaseStaysUnpaid()
    {
        GameRun.StartInCity("rv1");
        GameRun.Click("UIRoot/UI_CityMain/Activitypos/Recharge");
        Assert.Equal(new[] { "Small monthly card", "Big monthly card", "60 Diamonds", "300 Diamonds" }, Tiles(Vip.m_GetRechargeInfos, t => t.m_Label_name.text));
        Assert.Equal(new[] { "25", "68", "6", "30" }, Tiles(Vip.m_GetRechargeInfos, t => t.m_Label_moneynums.text));
        // Find returns the first tile's choose button. The payment request shows up in the log,
        // but nothing confirms payment: diamonds stay at 100, VIP exp at 0, card time at 0, and
        // the store stays open with its four tiles.
        GameRun.Click("UIRoot/UI_RechargeVip/DragBox_Recharge/Panel_Recharge/UI_RechargeInfo/Button_choose");
        Assert.True(GameRun.Until(() => GameRun.Log.Contains("payment(com.dragon.monthcard.small+1+")));
        GameRun.Mark();
        Assert.Equal(100u, SystemData.m_uiDamond);
        Assert.Equal(0, SystemData.m_ucVipExp);
        Assert.Equal(0u, SystemData.m_uiSMCTime);
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_RECHARGEVIP));
        Assert.Equal(4, Vip.m_GetRechargeInfos.Count);
    }

    [Fact]
    public void StoreDropsActiveCardAndPricesInTheLanguageCurrency()
    {
        GameRun.StartInCity("rv2");
        // Ten days of small-card time left drops that card from the list. Language 1 switches the
        // prices and the card currency label to that language's values.
        SystemData.m_uiSMCTime = CTools.Instance().GetSeverTime() + 10 * 86400;
        CLanguage.m_CurLanguageID = 1;
        GameRun.Click("UIRoot/UI_CityMain/Activitypos/Recharge");
        Assert.Equal(new[] { "Big monthly card", "60 Diamonds", "300 Diamonds" }, Tiles(Vip.m_GetRechargeInfos, t => t.m_Label_name.text));
        Assert.Equal(new[] { "9.99", "0.99", "4.99" }, Tiles(Vip.m_GetRechargeInfos, t => t.m_Label_moneynums.text));
        Assert.Equal("EUR", Tiles(Vip.m_GetRechargeInfos, t => t.m_Label_CardMoney.text)[0]);
    }

    [Fact]
    public void VipBrowserPagesAndBuysPackOrAsksForDiamonds()
    {
        GameRun.StartInCity("rv3");
        GameRun.Click("UIRoot/UI_CityMain/Activitypos/Recharge");
        // A new role is VIP 0 with 0 of 100 exp, and the mark on the see-VIP button is showing.
        Assert.Equal("0/100", VipUI.m_Label_vipschedulebar.text);
        Assert.True(VipUI.m_Sprite_seevipMark.gameObject.activeSelf);
        GameRun.Click("UIRoot/UI_RechargeVip/TopTitle/Button_seevip");
        Assert.Equal("VIP 0 Pack", VipUI.m_Label_VipLevel.text);
        Assert.Equal("VIP 0\nBuy stamina once a day.", VipUI.m_Label_VipText.text);
        // The new-rebate label holds "Was 100" and the old-rebate label "Now 50", as the label
        // fields stand.
        Assert.Equal(new[] { "Was 100", "Now 50" }, new[] { VipUI.m_Label_rebatenew.text, VipUI.m_Label_rebateold.text });
        // At VIP 0 there is no lower page, so the down button is hidden.
        Assert.False(VipUI.m_Button_downpage.activeSelf);
        // Up to three levels above the player's own.
        for (int i = 0; i < 3; i++)
        {
            GameRun.Click("UIRoot/UI_RechargeVip/vipuipos/Button_uppage");
        }
        Assert.Equal("VIP 3 Pack", VipUI.m_Label_VipLevel.text);
        // After three pages up, the up button hides.
        Assert.False(VipUI.m_Button_uppage.activeSelf);
        GameRun.Click("UIRoot/UI_RechargeVip/vipuipos/Button_downpage");
        GameRun.Click("UIRoot/UI_RechargeVip/vipuipos/Button_downpage");
        GameRun.Click("UIRoot/UI_RechargeVip/vipuipos/Button_downpage");
        Assert.Equal("VIP 0 Pack", VipUI.m_Label_VipLevel.text);

        // Buying the VIP 0 pack takes its price of 50 from 100 diamonds, shows the complete marker
        // and hides the buy button.
        GameRun.Click("UIRoot/UI_RechargeVip/vipuipos/Button_sellvip");
        Assert.True(GameRun.Until(() => VipUI.m_complete_buy.activeSelf));
        Assert.False(VipUI.m_Button_sellvip.activeSelf);
        Assert.Equal(50u, SystemData.m_uiDamond);
        // The activity reply keeps the bought pack marked.
        SystemGlobal.Activity before = SystemGlobal.m_activity;
        // The reply replaces m_activity with a new object, so a changed reference shows it has
        // arrived. Bit 1 of m_ucForever then holds the bought pack, and the resource bar shows 50
        // diamonds.
        Mgr.RPC.Remote.activity();
        Assert.True(GameRun.Until(() => SystemGlobal.m_activity != before));
        Assert.True(CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 1));
        Assert.Equal("50", Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).m_UIinfo.m_Label_Diamond.text);
        GameRun.Click("UIRoot/UI_RechargeVip/TopTitle/Button_AtOncePay");
        // After the buy and this click, the mark on the see-VIP button is gone.
        Assert.False(VipUI.m_Sprite_seevipMark.gameObject.activeSelf);

        // The VIP 1 pack costs 100: the not-enough confirm opens and nothing is sent.
        GameRun.Click("UIRoot/UI_RechargeVip/TopTitle/Button_seevip");
        GameRun.Click("UIRoot/UI_RechargeVip/vipuipos/Button_uppage");
        GameRun.Click("UIRoot/UI_RechargeVip/vipuipos/Button_sellvip");
        Assert.Equal(1, Opened(FrameID.FRFRAME_MESSAGECONFIRM));
        GameRun.Mark();
        Assert.Single(GameRun.Sent(eMsgOperateType.eMsgOperateType_Bus_Node, 0));
        Assert.False(VipUI.m_complete_buy.activeSelf);
    }

    [Fact]
    public void VipExpBarFillsTowardTheNextLevelAndShowsMaxAtTheTop()
    {
        GameRun.StartInCity("rv4");
        SystemData.m_ucVipLv = 1;
        SystemData.m_ucVipExp = 150;
        GameRun.Click("UIRoot/UI_CityMain/Activitypos/Recharge");
        // Traced: VIP 1 with 150 exp toward 500 shows "150/500", fills the bar to 150 / 500 = 0.3
        // and asks for 500 - 150 = 350 more diamonds.
        Assert.Equal("150/500", VipUI.m_Label_vipschedulebar.text);
        Assert.Equal(0.3f, VipUI.m_vipschedulebar.value, 3);
        Assert.Equal("Recharge 350 more diamonds", VipUI.m_Label_conditions1.text);
        Assert.Equal("to reach VIP 2", VipUI.m_Label_conditions2.text);
        SystemData.m_ucVipLv = 5;
        // Activating again redraws the screen for VIP 5, the table's top level: the bar reads Max
        // and is full, the condition label hides and the max label shows.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
        Assert.Equal("Max", VipUI.m_Label_vipschedulebar.text);
        Assert.Equal(1f, VipUI.m_vipschedulebar.value);
        Assert.False(VipUI.m_Label_conditions1.gameObject.activeSelf);
        Assert.True(VipUI.m_Label_conditionsmax.gameObject.activeSelf);
        // The browser stops at the table's top level.
        Vip.ShowPage(true);
        Assert.Equal("VIP 5 Pack", VipUI.m_Label_VipLevel.text);
        Assert.False(VipUI.m_Button_uppage.activeSelf);
    }

    [Fact]
    public void LevelGiftsCountDownAndRebuildWhenOneEnds()
    {
        GameRun.StartInCity("rv5");
        UI_CityMainLogic city = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        CRechargeGiftNew gift = Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew);
        SystemData.m_ucLevel = 10;
        // The key joins the prefix, pack id 40 and the user id. Its value is a server time 3
        // seconds ahead, which gives pack 40 about three seconds left.
        PlayerPrefs.SetString(JsonHashIDs.RechargeLvGiftCalTime + 40 + SystemData.uID, (CTools.Instance().GetSeverTime() + 3).ToString());
        city.RefreshView();
        GameRun.Click("UIRoot/UI_CityMain/Activitypos/Button_LevelGift");
        // At level 10 only pack 40 is listed.
        Assert.Equal(new[] { 40 }, gift.m_GetRechargeInfos.Values);
        gift.DeActive();
        // The city reads the times before it stamps newly unlocked packs: the next refresh shows them.
        SystemData.m_ucLevel = 20;
        city.RefreshView();
        // The first refresh stamps pack 41, newly unlocked at level 20, and the second one lists
        // it.
        city.RefreshView();
        GameRun.Click("UIRoot/UI_CityMain/Activitypos/Button_LevelGift");
        Assert.Equal(new[] { 40, 41 }, gift.m_GetRechargeInfos.Values);
        // After 1.1 seconds pack 40 shows 1 or 2 seconds left and pack 41 just under a day. Three
        // more seconds pass pack 40's end, and the list rebuilds with 41 alone.
        StandIn.Run(1.1f);
        string[] times = Tiles(gift.m_GetRechargeInfos, t => t.m_Label_TimeLimit.text);
        Assert.Matches("^00:00:0[12]$", times[0]);
        Assert.StartsWith("23:59:5", times[1]);
        StandIn.Run(3f);
        Assert.Equal(new[] { 41 }, gift.m_GetRechargeInfos.Values);
    }

    [Fact]
    public void RechargeGiftListsHolidayPacksAndCardOpensBuyFrame()
    {
        GameRun.StartInCity("rv6");
        GameRun.Click("UIRoot/UI_CityMain/Activitypos/Button_RechargeGift");
        CRechargeGiftNew gift = Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew);
        Assert.Equal(new[] { "First recharge gift", "Growth fund" }, Tiles(gift.m_GetRechargeInfos, t => t.m_Label_name.text));
        Assert.Equal(new[] { "300 Diamonds", "1480 Diamonds" }, Tiles(gift.m_GetRechargeInfos, t => t.m_Label_RechargeGiftReward.text));
        // The card's choose button opens the buy frame. That frame has no panel class, so it is
        // counted from the log.
        GameRun.Click("UIRoot/UI_RechargeGiftNew/ItemList/UI_RechargeInfo/Button_choose");
        Assert.Equal(1, Opened(FrameID.FRAME_RECHARGEGIFT));
        // A bought first-VIP gift shows sold out; the growth pack goes when its holiday is over.
        SystemData.m_usCashFlag = 1 << (int)CashConst.FIRSTVIPBuy;
        CData_HolidayDate.GetInstance().GetValue_ByType(2).m_EndDate = 2015020105;
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew);
        // Only pack 31 is left, with its sold-out marker shown.
        Assert.Equal(new[] { 31 }, gift.m_GetRechargeInfos.Values);
        Assert.True(gift.m_GetRechargeInfos.Keys.First().GetComponent<UI_RechargeInfoUI>().m_GameObject_SoldOut.activeSelf);
    }

    [Fact]
    public void ResourceBarShowsMoneyAndPlusButtonsOpenTheirScreens()
    {
        GameRun.StartInCity("rv7");
        UI_ResourceBarUI bar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).m_UIinfo;
        // A new role shows 1,000 gold with a group separator, 100 diamonds and 60 of 120 stamina.
        Assert.Equal("1,000", bar.m_Label_Money.text);
        Assert.Equal("100", bar.m_Label_Diamond.text);
        Assert.Equal("60/120", bar.m_Label_Spirt.text);
        // Each plus button opens its own screen: the gold hand, the VIP store and the stamina buy
        // confirm.
        GameRun.Click("UIRoot/UI_ResourceBar/Moneynumpos/Button_addmoney");
        Assert.Equal(1, Opened(FrameID.FRAME_GOLDHAND));
        GameRun.Click("UIRoot/UI_ResourceBar/Moneynumpos/Button_addDiamond");
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_RECHARGEVIP));
        GameRun.Click("UIRoot/UI_ResourceBar/Moneynumpos/Spirt/Button_Spirt");
        Assert.Equal(1, Opened(FrameID.FRFRAME_BUYCONFIRM));
    }

    [Fact]
    public void GoldHandUsedUpAsksForVipThenTipsAtTopAndStaminaOverCapIsColoured()
    {
        GameRun.StartInCity("rv8");
        // At VIP 0 with 15 uses the gold hand does not open; a confirm opens instead. At VIP 5
        // with 90 uses the click shows a count-full tip, and no second confirm opens.
        SystemGlobal.m_activity.m_ucHandGoldCount = 15;
        GameRun.Click("UIRoot/UI_ResourceBar/Moneynumpos/Button_addmoney");
        Assert.Equal(0, Opened(FrameID.FRAME_GOLDHAND));
        Assert.Equal(1, Opened(FrameID.FRFRAME_MESSAGECONFIRM));
        SystemData.m_ucVipLv = 5;
        SystemGlobal.m_activity.m_ucHandGoldCount = 90;
        GameRun.Click("UIRoot/UI_ResourceBar/Moneynumpos/Button_addmoney");
        Assert.Equal(1, Opened(FrameID.FRFRAME_MESSAGECONFIRM));
        Assert.Contains("ShowMsg_HandGold_Count_Full", StandIn.Show());
        SystemData.m_ucFatigue = 130;
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        // Stamina above the 120 cap is wrapped in NGUI colour markup.
        Assert.Equal("[6496FF]130[-]/120", Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).m_UIinfo.m_Label_Spirt.text);
    }

    [Fact]
    public void GiftOpenerShowsFirstGiftOpensByTypeAndClosesWhenNone()
    {
        GameRun.StartInCity("rv9");
        UIOpenGift opener = Mgr.UI.GetPanel<UIOpenGift>(FrameID.FRAME_OPENGIFT);
        SystemData.m_BagData.Clear();
        // The asserts trace the opener's pick order: 3101, then 3103, then 3102, then 2001. Item
        // 3001 is never offered.
        SystemData.m_BagData[3001] = 5;
        SystemData.m_BagData[3103] = 2;
        SystemData.m_BagData[3102] = 1;
        SystemData.m_BagData[3101] = 1;
        Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        Assert.Equal("Gem Chest Key", opener.m_Label_GiftName.text);
        Assert.Equal("iconquality_3", opener.m_Sprite_Giftqualiity.spriteName);
        GameRun.Click("UIRoot/UI_OpenGift/Button_OpenGift");
        // Each gift opens its own way: the chest key opens a box frame, the gold bag sends a
        // use-item request, the starter pack opens the package view, and the VIP pack sends a
        // use-item request.
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_ANDUYABOX));
        SystemData.m_BagData.Remove(3101);
        Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        Assert.Equal("Gold Bag", opener.m_Label_GiftName.text);
        Assert.Equal("2", opener.m_Label_GiftNum.text);
        GameRun.Click("UIRoot/UI_OpenGift/Button_OpenGift");
        Assert.NotEmpty(GameRun.Sent(EGameMsg.eMsgUseItem));
        SystemData.m_BagData.Remove(3103);
        Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        Assert.Equal("Starter Pack", opener.m_Label_GiftName.text);
        GameRun.Click("UIRoot/UI_OpenGift/Button_OpenGift");
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_PACKAGEVIEW));
        SystemData.m_BagData.Remove(3102);
        SystemData.m_BagData[2001] = 1;
        Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        Assert.Equal("VIP 1 Pack", opener.m_Label_GiftName.text);
        GameRun.Click("UIRoot/UI_OpenGift/Button_OpenGift");
        // The second use-item request carries item 2001 as a little-endian uint starting at byte
        // 3.
        Assert.Equal(2001u, BitConverter.ToUInt32(GameRun.Sent(EGameMsg.eMsgUseItem, 2)[1], 3));
        SystemData.m_BagData.Remove(2001);
        Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        // With no gift left, activating the opener closes it.
        Assert.False(opener.actived);
    }
}
