/*
 * Shows the top resource bar: gold, diamonds, fatigue and one currency chosen by CoinType, read
 * from UnitySystemConf.SystemData. On first creation, Initialization wires the add buttons, starts
 * asynchronous loads of three looping effects and the star effect, and positions the money group
 * for the screen. ResourceManager callbacks later instantiate these effects under anchor objects
 * on the panel. The Set methods each refresh one label and can be called on their own when a value
 * changes. ShowSpecialCoin toggles which currency slot is visible.
 */
using UnityEngine;
using Games.GlobeDefine;

internal class CResourceBar : UIBasePanel
{
    /// <summary>
    /// CT_NoManLand has no explicit value, so it takes 8, one past CT_EquipShop.
    /// </summary>
    public enum CoinType
    {
        CT_NULL = 0,
        CT_PVP = 1,
        CT_Badge = 2,
        CT_SpringHunt = 3,
        CT_HunterShop=4,
        CT_KingCoin=5,
        CT_Union=6,
        CT_EquipShop=7,
        CT_NoManLand,
    };

    #region Memeber
    public static CResourceBar _Script;
    public GameObject m_UIView;
    public UI_ResourceBarUI m_UIinfo;
    public GameObject effectObj1;
    public GameObject effectObj2;
    public GameObject effectObj3;
    private GameObject common_ui_baoshi_xing1;
    private GameObject common_ui_baoshi_xing2;
    private bool bInitScreenAdapt;
    private Vector3 m_MoneynumposVec3;
    public string _keepEffectName1 = "common_ui_jinbi_liuguang";
    public string _keepEffectName2 = "common_ui_baoshi_liuguang";
    public string _keepEffectName3 = "common_ui_tili_liuguang";
    #endregion

    /// <summary>
    /// Highest VIP level. The value 12 applies only until Initialization replaces it with the VIP
    /// table's row count minus one, e.g. 13 rows give 12.
    /// </summary>
    private int nVIPMax = 12;

    public CResourceBar(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
        bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();

        // ShowUI runs after base.ActiveComplete so that the labels are filled on every activation,
        // not only on first creation.
        ShowUI();
    }

    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
            // The star effect is requested only on first creation, together with Initialization.
            CreatEffect(1);
        }
    }

    private void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_ResourceBarUI>();

        UIEventListener.Get(m_UIinfo.m_Button_addmoney).onClick = OpenGoldHand;
        UIEventListener.Get(m_UIinfo.m_Button_addDiamond).onClick = OpenRecharpeVip;
        UIEventListener.Get(m_UIinfo.m_Button_Spirt).onClick = OpenbuyFoot;

        // Each effect is loaded only if its object does not exist yet. The callback fills the
        // field later, so the field stays null until the load completes.
        if (effectObj1 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName1,PlayEffStart1);
        }
        if (effectObj2 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName2,PlayEffStart2);
        }
        if (effectObj3 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName3,PlayEffStart3);
        }

        SetScreenAdapt();
        // Counting rows and subtracting one assumes that VIP levels run from 0 upward without
        // gaps.
        nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;//最大VIP等级
    }

    public override void SetScreenAdapt()
    {
        // Returning early here lets the method be called before Initialization without effect.
        if (m_UIinfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();

        // Effect objects are passed to FilterGameObject only after a first adaptation, and some
        // may still be null if their loads have not finished.
        if (bInitScreenAdapt)
        {
            Game.ResourceManager.Instance.FilterGameObject(effectObj1, string.Empty);
            Game.ResourceManager.Instance.FilterGameObject(effectObj2, string.Empty);
            Game.ResourceManager.Instance.FilterGameObject(effectObj3, string.Empty);
			Game.ResourceManager.Instance.FilterGameObject(common_ui_baoshi_xing1, string.Empty);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_baoshi_xing2, string.Empty);
        }

        // No offset is applied when full screen is off and camera FOV adaptation is on.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // The original position is cached once, so each call offsets from it instead of adding up.
        // For example, original y 300 with delta 20 gives 320 on every call, not 340.
        if(!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_MoneynumposVec3 = m_UIinfo.m_Moneynumpos.transform.localPosition;
        }

        float posx = m_MoneynumposVec3.x;
        float posy = m_MoneynumposVec3.y + screenAdapt.m_fAdaptDeltaY;
        float posz = m_MoneynumposVec3.z;
        m_UIinfo.m_Moneynumpos.transform.localPosition = new Vector3(posx, posy, posz);
    }

    /// <summary>
    /// A null result leaves effectObj1 null, and nothing in this class requests it again.
    /// </summary>
    private void PlayEffStart1(Object obj)
    {
        if (null == obj)
        {
            return;
        }
        // The effect is spawned at the anchor's world position. Setting transform.parent
        // afterwards keeps that world position, and localScale is then reset to one.
        effectObj1 = Object.Instantiate(obj, m_UIinfo.m_MoneyEffPos2.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectObj1, m_UIinfo.m_Sprite_moneybg2);
        effectObj1.transform.parent = m_UIinfo.m_MoneyEffPos2.transform;
        effectObj1.transform.localScale = Vector3.one;
    }
    private void PlayEffStart2(Object obj)
    {
        if (null == obj)
        {
            return;
        }
        effectObj2 = Object.Instantiate(obj, m_UIinfo.m_DiamondEffPos2.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectObj2, m_UIinfo.m_Sprite_Diamondbg2);
        effectObj2.transform.parent = m_UIinfo.m_DiamondEffPos2.transform;
        effectObj2.transform.localScale = Vector3.one;
    }
    private void PlayEffStart3(Object obj)
    {
        if (null == obj)
        {
            return;
        }
        effectObj3 = Object.Instantiate(obj, m_UIinfo.m_SpirtEffPos2.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectObj3, m_UIinfo.m_Sprite_Spirtbg2);
        effectObj3.transform.parent = m_UIinfo.m_SpirtEffPos2.transform;
        effectObj3.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Every label is refreshed, then the special slot is reset so only fatigue shows.
    /// </summary>
    private void ShowUI()
    {
        SetMoney();
        SetFatigue();
        SetDiamond();
        SetPvPcurrency();
        SetSpringHuntCoin();
        SetBadgeCoin();
        SetHunterHome();
        SetKingMedal();
        SetUnion();
        SetEquipShop();
        SetNoManLand();
        ShowSpecialCoin(CoinType.CT_NULL);
    }

    /// <summary>
    /// For every CoinType value, exactly one of these nine objects is active; a value outside the
    /// enum hides them all. CT_NULL shows the fatigue slot.
    /// </summary>
    public void ShowSpecialCoin(CoinType ct)
    {
        if (m_UIinfo)
        {
            // Fatigue and the special currencies share one slot, so choosing a currency hides
            // fatigue.
            m_UIinfo.m_Spirt.SetActive(ct == CoinType.CT_NULL);
            m_UIinfo.m_GameObject_BadgeCoin.SetActive(ct == CoinType.CT_Badge);
            m_UIinfo.m_GameObject_pvpcurrency.SetActive(ct == CoinType.CT_PVP);
            m_UIinfo.m_GameObject_SpringHuntCoin.SetActive(ct == CoinType.CT_SpringHunt);
            m_UIinfo.m_GameObject_HunterHome.SetActive(ct == CoinType.CT_HunterShop);
            m_UIinfo.m_GameObject_KingCoin.SetActive(ct == CoinType.CT_KingCoin);
            m_UIinfo.m_GameObject_UnionCoin.SetActive(ct == CoinType.CT_Union);
            m_UIinfo.m_GameObject_EquipCoin.SetActive(ct == CoinType.CT_EquipShop);
            m_UIinfo.m_GameObject_NoManLandCoin.SetActive(ct == CoinType.CT_NoManLand);
        }
    }

    /// <summary>
    /// Only ID 1 loads anything; other IDs do nothing.
    /// </summary>
    private void CreatEffect(int ID)
    {
        switch (ID)
        {
            case 1:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_baoshi_xing",EffectCallBack1);
                break;
        }

    }
    private void EffectCallBack1(Object obj)
    {
        if (obj == null) return;
        
        // One loaded asset is instantiated twice, once under the money anchor and once under the
        // diamond anchor. Each copy is zeroed locally after parenting, so it sits on its anchor.
        common_ui_baoshi_xing1 = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_baoshi_xing1.transform.parent = m_UIinfo.m_MoneyEffPos.transform;
        common_ui_baoshi_xing1.transform.localScale = Vector3.one;
        common_ui_baoshi_xing1.transform.localPosition = Vector3.zero;
        common_ui_baoshi_xing1.transform.localScale = Vector3.one;
        // Render order is adjusted only when the background sprite exists.
        if (m_UIinfo.m_Sprite_moneybg2)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_baoshi_xing1, m_UIinfo.m_Sprite_moneybg2);
        }


        common_ui_baoshi_xing2 = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_baoshi_xing2.transform.parent = m_UIinfo.m_DiamondEffPos.transform;
        common_ui_baoshi_xing2.transform.localScale = Vector3.one;
        common_ui_baoshi_xing2.transform.localPosition = Vector3.zero;
        common_ui_baoshi_xing2.transform.localScale = Vector3.one;
        if (m_UIinfo.m_Sprite_Diamondbg2)
        {
             ChangeRenderQueue.SetGoBeforeTarget(common_ui_baoshi_xing2, m_UIinfo.m_Sprite_Diamondbg2);
        }
    }

    public void OpenGoldHand(GameObject go)
    {
        int ucHandGoldCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        // The daily limit is the VIP row's m_GetGoldTime times 15, e.g. 2 gives 30 uses.
        int ucNum =  CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime * 15;//可领取次数
        // Below the limit, the gold-hand panel opens. At the limit, a recharge prompt shows below
        // max VIP and a full tip shows at max VIP. A count above the limit matches no branch, so
        // nothing opens.
        if (UnitySystemConf.SystemData.m_ucVipLv >= 0 && ucHandGoldCount < ucNum)
        {
            Mgr.UI.Active(FrameID.FRAME_GOLDHAND,null,true);
        }
        else if (ucHandGoldCount == ucNum && UnitySystemConf.SystemData.m_ucVipLv < nVIPMax)
        {
            //点金手指次数已用完，弹出充值
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM,Enum_RechargeRemind.GoldHand_NotEnougVIP,true);
        }
        else if (ucHandGoldCount == ucNum && UnitySystemConf.SystemData.m_ucVipLv >= nVIPMax)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full, 0, null);
        }
    }
    private void OpenRecharpeVip(GameObject go)
    {
        // The business-activity and grow-fund panels are closed first if active, then the recharge
        // panel opens.
        if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
        {
            Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        }
        if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
        {
            Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).Close(null);
        }
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP,null,true);
    }
    public void OpenbuyFoot(GameObject go)
    {
        int ucFatigue = 50;
        // The integer 50 is passed as the activation argument of the buy-confirm panel.
        Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, ucFatigue, true);
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    public void Close()
    {
        DeActive();
    }
    public void SetMoney()
    {
        // The value is converted to a string, parsed as decimal and formatted with "n0", which
        // adds culture group separators and no decimals, e.g. 1234567 becomes "1,234,567" under
        // en-US. Unlike the other setters, this one does not check m_UIinfo.
        m_UIinfo.m_Label_Money.text = decimal.Parse(UnitySystemConf.SystemData.m_uiGold.ToString()).ToString("n0");
        TweenScale _TweenScale = m_UIinfo.m_Label_Money.GetComponent<TweenScale>();
        if (_TweenScale != null)
        {
            // The label's TweenScale, if present, is played forward when the value is set.
            _TweenScale.GetComponent<TweenScale>().PlayForward();           
        }
    }
    public void SetDiamond()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_Diamond.text = decimal.Parse(UnitySystemConf.SystemData.m_uiDamond.ToString()).ToString("n0");
            TweenScale _TweenScale = m_UIinfo.m_Label_Diamond.GetComponent<TweenScale>();
            if (_TweenScale != null)
            {
                _TweenScale.GetComponent<TweenScale>().PlayForward();            
            }
        }
    }
    public void SetFatigue()
    {
        //体力值体力最大值 + 80 = 最大可累积体力数
        int ucMaxFatigue = 0;
        // Type 1 and the player level select the exp row. If the lookup errors, the maximum stays
        // 0 and the cap becomes 80.
        CData_Exp_Element element = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1,UnitySystemConf.SystemData.m_ucLevel);
        if (!element.GetError())
        {
            ucMaxFatigue = element.m_MaxFatigue;
        }
        // The cap is the level's maximum fatigue plus 80, e.g. 120 gives 200.
        int ucFatigueCap=ucMaxFatigue+80;
        if (UnitySystemConf.SystemData.m_ucFatigue > ucFatigueCap)
        {
            // Above the cap, only the current value is wrapped in the [6496FF]…[-] color markup,
            // e.g. 210 over a cap of 200.
            m_UIinfo.m_Label_Spirt.text = ParsedString.TwoValue("CityMainSpirt", new string[] { "%d" }, "[6496FF]" + UnitySystemConf.SystemData.m_ucFatigue.ToString() + "[-]", ucFatigueCap.ToString());
        }
        else
        {
            m_UIinfo.m_Label_Spirt.text = ParsedString.TwoValue("CityMainSpirt", new string[] { "%d" }, UnitySystemConf.SystemData.m_ucFatigue.ToString(), ucFatigueCap.ToString());
        }
    }

    public void SetPvPcurrency()
    {
        if (m_UIinfo)
        {
            // Like the other currency setters, this one returns quietly if the panel has not been
            // created yet.
            m_UIinfo.m_Label_pvpcurrencyNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiArenaGold.ToString()).ToString("n0");
        }
    }

    public void SetBadgeCoin()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_BgNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiMedalGold.ToString()).ToString("n0");
        }
    }

    public void SetSpringHuntCoin()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_SHNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiCursadeGold.ToString()).ToString("n0");
        }
    }

    public void SetHunterHome()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_HhNum.text = decimal.Parse(UnitySystemConf.SystemData.m_HunterMoney.ToString()).ToString("n0");
        }
    }

    public void SetKingMedal()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_KingCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_iKingMedal.ToString()).ToString("n0");
        }
    }

    public void SetUnion()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_UnionCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_iUnionMoney.ToString()).ToString("n0");
        }
    }

    public void SetEquipShop()
    {
        if (m_UIinfo)
        {
            // The equip-shop and no-man's-land labels read m_uiEquipMoney1 and m_uiEquipMoney2
            // respectively.
            m_UIinfo.m_Label_EquipCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_uiEquipMoney1.ToString()).ToString("n0");
        }
    }

    public void SetNoManLand()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_NoManLandCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_uiEquipMoney2.ToString()).ToString("n0");
        }
    }
}
