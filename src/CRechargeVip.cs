/*
 * Drives a VIP and recharge panel with two pages: a list of recharge cards and a per-level VIP
 * privilege page. Instance() builds the single panel, and each activation runs Creat. The first
 * Creat caches the view component, loads an effect and sizes the level range; every Creat then
 * runs ShowUI, which fills the experience bar, wires the buttons and opens the recharge list.
 * ShowRechargeInfos spawns cards through AddRechargeInfo and records them in two dictionaries,
 * which ClearRechargeInfos empties before each rebuild, page switch or close. The privilege page
 * reads the static page number, moved by the up and down buttons. Clicks send order or purchase
 * requests through AppInvoker.CallServer, or open another frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

class CRechargeVip : UIBasePanel
{
    /// <summary>
    /// Every constructor call overwrites this, so Instance() returns the most recently built panel
    /// and only constructs one while this is null.
    /// </summary>
    public static CRechargeVip rechargeVip = null;

    /// <summary>
    /// Top level index, used both as the last privilege page and as the level counted as max on the
    /// experience bar; Creat replaces the default with the Vip table's entry count minus one, so a
    /// table of 13 entries gives 12.
    /// </summary>
    private int nVIPMax = 12;
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across closes; it starts at
    /// 12, the page buttons keep it within 0..nVIPMax, and ShowPage(true) resets it to the player's
    /// VIP level.
    /// </summary>
    private static int m_nCurVipPrivilegeNO = (int)12;

    /// <summary>
    /// Card root object to recharge ID; ClearRechargeInfos destroys exactly these keys, so each
    /// spawned card must be added here or it is never destroyed by this class.
    /// </summary>
    public Dictionary<GameObject,int> m_GetRechargeInfos = new Dictionary<GameObject,int>();
    /// <summary>
    /// Choose button to recharge ID; OnBtnChoose reads the clicked button with the indexer, which
    /// throws KeyNotFoundException for a button that was never added.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeBtns = new Dictionary<GameObject, int>();

    /// <summary>
    /// Count of cards placed in the current list; it sets each new card's x position and is reset
    /// to 0 at the start of ShowRechargeInfos.
    /// </summary>
    private int m_nRecharpeInfoNum = 0;

    /// <summary>
    /// Fetched once in Creat; nearly every method dereferences it without a check, so Creat has to
    /// run before them.
    /// </summary>
    private UI_RechargeVipUI m_GetRechargeVipInfo;
    /// <summary>
    /// Static and overwritten for each card, so after a rebuild it refers to the last card built by
    /// AddRechargeInfo.
    /// </summary>
    private static UI_RechargeInfoUI m_uiRechargeInfo;

    public GameObject mUI_GetRechargeVip = null;

    /// <summary>
    /// Makes the title's prefab position get captured only once, so repeated adapt calls add the
    /// offset to that base instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt = false;//是否初始化了
    private Vector3 m_TopTitleVec3;

    public CRechargeVip(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers this instance as the one Instance() hands out.
        rechargeVip = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Runs on every activation: the one-time setup happens on the first pass only, while the
        // page refresh in Creat happens every time.
        Creat();

        base.ActiveComplete();

        // Set after the base call, so a local z of -2000 is the value the frame keeps once
        // activation finishes.
        frameObj.transform.localPosition = new Vector3(0f, 0f, -2000f);
    }

    /// <summary>
    /// Returns the static page number, which is 12 or the last viewed page if the privilege page
    /// has not been opened in this session.
    /// </summary>
    public static int GetCurVipPrivilegeNO()
    {
        return m_nCurVipPrivilegeNO;
    }

    public static CRechargeVip Instance()
    {
        // Lazy creation; later calls reuse the stored panel even if a different instance was
        // constructed since.
        if (rechargeVip == null) {
			rechargeVip = new CRechargeVip (FrameID.FRAME_RECHARGEVIP, Enum_PrefabName.UI_RechargeVip, eUIPrioType.Prio_Default);
        }

        return rechargeVip;
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Creat()
    {
        // The block runs only while BeCreate is false; ShowUI below runs on every call.
        if(BeCreate==false)
        {
            mUI_GetRechargeVip = FrameObj;
            m_GetRechargeVipInfo = mUI_GetRechargeVip.GetComponent<UI_RechargeVipUI>();
            // Loads the effect asynchronously; EffectCallBack attaches it once the load reports
            // back.
            Game.ResourceManager.Instance.AddTaskLoad("common_ui_vip", EffectCallBack);
            SetScreenAdapt();

            // Sizes the level range from the Vip table so that the page buttons and the max check
            // follow the data.
            nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        }

        ShowUI(1);
    }

    //屏幕适配，兼容设置自动适配
    public override void SetScreenAdapt()
    {
        // Returns quietly when called before Creat has cached the view component.
        if (m_GetRechargeVipInfo == null) return;
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // With camera FOV adaptation on and full-screen use off, the title keeps its prefab
        // position.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_GetRechargeVipInfo.m_TopTitle.transform.localPosition;
        }
        float fPosX = m_TopTitleVec3.x;
        // Offset is applied to the stored base, e.g. base y 300 with m_fAdaptDeltaY 40 gives 340,
        // and a second call still gives 340, not 380.
        float fPosY = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float fPosZ = m_TopTitleVec3.z;
        m_GetRechargeVipInfo.m_TopTitle.transform.localPosition = new Vector3(fPosX, fPosY, fPosZ);
    }

    public void ShowVIPExpUI()
    {
        // Shows the player's level and the progress toward the next level's recharge threshold, or
        // a max state at nVIPMax or above.
        int nVIPLV = UnitySystemConf.SystemData.m_ucVipLv;
    
        m_GetRechargeVipInfo.m_Label_VipLevel1.text = nVIPLV.ToString();
        
        int nVIPCurExp = UnitySystemConf.SystemData.m_ucVipExp;
        bool bIsMaxVipLv = nVIPLV >= nVIPMax;

        if (bIsMaxVipLv)
        {
            m_GetRechargeVipInfo.m_Label_vipschedulebar.text = "Max";
            m_GetRechargeVipInfo.m_vipschedulebar.value = 1;
        }
        else
        {
            // The threshold comes from the next level's row; e.g. level 3 with 150 exp and a level
            // 4 value of 500 shows "150/500", a bar of 0.3, 350 still needed and target level 4.
            int nVIPExp = CData_Vip.GetInstance().GetValue_ByVipLv(nVIPLV + 1).m_RechargeValue;
            string szText = nVIPCurExp.ToString() + "/" + nVIPExp.ToString();

            //进度条
            m_GetRechargeVipInfo.m_Label_vipschedulebar.text = szText;

            // The float cast avoids integer division, which would leave the bar at 0 until the
            // threshold is reached.
            float fPro = (float)nVIPCurExp / nVIPExp;
            m_GetRechargeVipInfo.m_vipschedulebar.value = fPro;
            
            CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip1");
            // ModifyString puts the remaining amount into the "%d" slot of the localized template.
            m_GetRechargeVipInfo.m_Label_conditions1.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { nVIPExp - nVIPCurExp });

            tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip2");
            m_GetRechargeVipInfo.m_Label_conditions2.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { nVIPLV + 1 });
        }

        // At max level the conditions, diamond and background are hidden and only the max label
        // shows.
        m_GetRechargeVipInfo.m_Label_conditions1.gameObject.SetActive(!bIsMaxVipLv);
        m_GetRechargeVipInfo.m_Label_conditions2.gameObject.SetActive(!bIsMaxVipLv);
        m_GetRechargeVipInfo.m_Sprite_diamond.gameObject.SetActive(!bIsMaxVipLv);

        m_GetRechargeVipInfo.m_VipLevel_BG1.gameObject.SetActive(!bIsMaxVipLv);
        m_GetRechargeVipInfo.m_Label_conditionsmax.gameObject.SetActive(bIsMaxVipLv);

        // The iOS review flag hides the progress bar and shows the no-VIP label, independent of
        // the level.
        m_GetRechargeVipInfo.m_vipschedule.SetActive(!(InitServerConfig.bIosReview ));
        m_GetRechargeVipInfo.m_vipschedulebar.gameObject.SetActive(!(InitServerConfig.bIosReview));
        m_GetRechargeVipInfo.m_noviplabel.gameObject.SetActive(InitServerConfig.bIosReview);
    }
    /// <summary>
    /// Refreshes the experience bar, wires the static buttons and always lands on the recharge
    /// list.
    /// </summary>
    public void ShowUI(int nVipLv)
    {
        ShowVIPExpUI();

        // Assigning onClick with = replaces any previous delegate, so calling ShowUI on each
        // activation does not stack handlers.
        UIEventListener.Get(m_GetRechargeVipInfo.m_Close_Recharge).onClick = Close;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_seevip).onClick = OnBtnSeeVip;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_AtOncePay).onClick = OnBtnAtOncePay;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_uppage).onClick = OnBtnUpPage;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_downpage).onClick = OnBtnDownPage;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Sprite_ItemIcon.gameObject).onClick = OnBtnShowPresent;

        ShowPage(  false);
    }

    /// <summary>
    /// Opens the package view for the item tied to the level on the current page, and does nothing
    /// if the Vip table has no row for that level.
    /// </summary>
    public void OnBtnShowPresent(GameObject go)
    {

        CData_Vip_Element data = CData_Vip.GetInstance().GetValue_ByVipLv(m_nCurVipPrivilegeNO);
        if (data.GetError())
        {
            return;
        }

        CPackageView.PackageShowInfo arg = new CPackageView.PackageShowInfo();
        arg.itemId = data.m_ItemId;

        Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, arg, true, eUIPrioType.Prio_Default);
    }

    public void OnBtnUpPage(GameObject go)
    {
        // Upper bound only; the extra limit relative to the player's level is enforced by hiding
        // the button in ShowPrivilegeByVIP.
        if (m_nCurVipPrivilegeNO < nVIPMax)
        {
            m_nCurVipPrivilegeNO++;
            ShowPrivilegeByVIP();
        }
    }

    public void OnBtnDownPage(GameObject go)
    {
        // Stops at page 0, where ShowPrivilegeByVIP also hides the down button.
        if (m_nCurVipPrivilegeNO > 0)
        {
            m_nCurVipPrivilegeNO--;
            ShowPrivilegeByVIP();
        }
    }

    public void Close(GameObject go)
    {
        // If the achievement panel is active, it is refreshed before this panel goes away.
        if (Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).actived)
            Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).ShowUI();
        // Cards are destroyed before deactivation so that the next open rebuilds the list from
        // empty.
        ClearRechargeInfos();
        DeActive();
    }

    /// <summary>
    /// Destroys every spawned card and empties both maps; AddRechargeInfo uses Dictionary.Add,
    /// which throws on a repeated key, so a rebuild needs this first.
    /// </summary>
    public void ClearRechargeInfos()
    {
        foreach(GameObject rechargeInfo in m_GetRechargeInfos.Keys) {
            // Unity defers Destroy to the end of the frame, and the dictionary is not changed
            // inside this loop, so it can be enumerated safely here.
            GameObject.Destroy(rechargeInfo);
        }

        m_GetRechargeInfos.Clear();
        m_GetRechargeBtns.Clear();
    }

    public void OnBtnSeeVip(GameObject go)
    {
        ShowPage(true);
    }

    public void OnBtnAtOncePay(GameObject go)
    {
        ShowPage(false);
    }

    private void EffectCallBack(UnityEngine.Object obj)
    {
        // A failed load leaves the panel without the effect.
        if (obj == null)
        {
            return;
        }
        GameObject go = MonoBehaviour.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        // Setting parent keeps the world position in Unity, so the local scale and position are
        // reset afterwards to place the effect at the anchor.
        go.transform.parent = m_GetRechargeVipInfo.m_VipEffPos.transform;

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        go.transform.localScale = Vector3.one;

        // The render order step runs only when the background object is set.
        if (m_GetRechargeVipInfo.m_VipLevel_BG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(go, m_GetRechargeVipInfo.m_VipLevel_BG);
        }

    }

    /// <summary>
    /// Toggles between the recharge list (false) and the privilege page (true), swapping which of
    /// the two buttons, drag box and VIP area are visible.
    /// </summary>
    public void ShowPage(bool bIsSeeVip)
    {
        int nVipLv;

        // The see-VIP button stays hidden in iOS review, so the privilege page cannot be reached
        // from the list there.
        m_GetRechargeVipInfo.m_Button_seevip.SetActive(!bIsSeeVip && !InitServerConfig.bIosReview);
        m_GetRechargeVipInfo.m_Button_AtOncePay.SetActive(bIsSeeVip);

        m_GetRechargeVipInfo.m_DragBox_Recharge.SetActive(!bIsSeeVip);
        m_GetRechargeVipInfo.m_vipuipos.SetActive(bIsSeeVip);

        m_GetRechargeVipInfo.m_Sprite_bgm8left.gameObject.SetActive( !bIsSeeVip);
        if (bIsSeeVip)
        {
            ClearRechargeInfos();

            nVipLv = UnitySystemConf.SystemData.m_ucVipLv;
            // Opening the privilege page always starts on the player's own level, discarding the
            // last viewed page.
            m_nCurVipPrivilegeNO = nVipLv;
            ShowPrivilegeByVIP();
        }
        else
        {
            ShowRechargeInfos();

            // The see-VIP badge shows when any pack up to the player's level is still unbought,
            // per RefBuyVipPackRedPoint.
            m_GetRechargeVipInfo.m_Sprite_seevipMark.gameObject.SetActive(RefBuyVipPackRedPoint());
        }
    }

    /// <summary>
    /// Two passes over the same table so that all type 1 cards come before type 2 cards, each group
    /// in dictionary order; other types are not listed here.
    /// </summary>
    public void ShowRechargeInfos()
    {
        ClearRechargeInfos();

        m_nRecharpeInfoNum = 0;
        Dictionary<int, CData_Recharge_Element> tmpList_fir = CData_Recharge.GetInstance().GetAll();
        foreach (CData_Recharge_Element item in tmpList_fir.Values)
        {
            if (item.m_Type == 1)
            {
                // ID 16 checks the SMC time and any other ID the BMC time; a type 1 card is listed
                // only when NotMonthCard reports 0 days left.
                if (NotMonthCard(16 == item.m_ID) == 0)
                {
                    AddRechargeInfo(item.m_ID);
                }
            }
        }
        Dictionary<int, CData_Recharge_Element> tmpList = CData_Recharge.GetInstance().GetAll();
        foreach (CData_Recharge_Element item in tmpList.Values)
        {
            if (item.m_Type == 2)
            {
                AddRechargeInfo(item.m_ID);
            }
        }
    }
    /// <summary>
    /// Returns whole days until the stored time minus one day, 1 if under a day remains, 0 if that
    /// moment has passed; e.g. a stored time 3.5 days ahead becomes 2.5 days ahead, TimeSpan.Days
    /// truncates -2.5 to -2, and 2 is returned.
    /// </summary>
    public int NotMonthCard(bool bSMC)
    {
        uint tmptime = bSMC ? UnitySystemConf.SystemData.m_uiSMCTime : UnitySystemConf.SystemData.m_uiBMCTime;
        int expiredays = 0;

        // Moves the end one day (86400 seconds) earlier before comparing.
        tmptime = tmptime - 86400;

        // Both moments go through TransTimeToE8 so they are compared in the same time frame.
        System.DateTime tmp_now = CTools.Instance().TransTimeToE8((int)CTools.Instance().GetSeverTime());
        System.DateTime myEndTime = CTools.Instance().TransTimeToE8((int)tmptime);
        TimeSpan tmp = tmp_now.Subtract(myEndTime);

        if (tmp.TotalSeconds < 0)
        {
            if (-tmp.Days > 0)
            {
                expiredays = -tmp.Days;
            }
            else
            {
                expiredays = 1;
            }
        }
        return expiredays;
    }
    /// <summary>
    /// Spawns one card for a recharge ID, fills it by type, registers it in both maps and sets its
    /// localized price; an ID with no table row adds nothing.
    /// </summary>
    public void AddRechargeInfo(int nSlkID)
    {
        CData_Recharge_Element rechargeInfo = CData_Recharge.GetInstance().GetValue_ByID(nSlkID);
        if (rechargeInfo.GetError())
        {
            return;
        }
        GameObject uiRechargeInfoObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeInfo,null);
        m_uiRechargeInfo = uiRechargeInfoObj.GetComponent<UI_RechargeInfoUI>();
        uiRechargeInfoObj.transform.parent = m_GetRechargeVipInfo.m_Panel_Recharge.transform;
        uiRechargeInfoObj.transform.localScale = Vector3.one;

        // Cards are spaced 240 apart starting at x -362: the first at -362, the second at -122,
        // the third at 118.
        uiRechargeInfoObj.transform.localPosition = new Vector3(118 + (m_nRecharpeInfoNum - 2) * 240f, 30, 0);
       
        m_nRecharpeInfoNum++;

        // True while the bit for this ID in m_uiGoldFlag is clear; ID 3 tests bit 2 (mask 4). The
        // first logo also needs a non-zero m_Double.
        bool isSrc = ((UnitySystemConf.SystemData.m_uiGoldFlag & (0x1 << (nSlkID - 1))) == 0);
        m_uiRechargeInfo.m_Sprite_Frist.gameObject.SetActive(isSrc && !(0 == rechargeInfo.m_Double));
        m_uiRechargeInfo.m_Sprite_Frist.spriteName = rechargeInfo.m_FirstLogo;

        m_uiRechargeInfo.m_Sprite_Icon.spriteName = rechargeInfo.m_Icon;
        m_uiRechargeInfo.m_Label_name.text = rechargeInfo.m_Name;

        // Every optional part is hidden first so that only the branch for this type turns its
        // parts back on.
        m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(false);


        m_uiRechargeInfo.m_Label_FristCardreward.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(false);

        m_uiRechargeInfo.m_GameObject_Present.SetActive(false);
        m_uiRechargeInfo.m_GameObject_MonthCard.SetActive(false);
        m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(false);
        m_uiRechargeInfo.m_GameObject_SoldOut.gameObject.SetActive(false);
        // ID 17 reads the BMC time, every other ID the SMC time.
        uint tmptime = UnitySystemConf.SystemData.m_uiSMCTime;
        if (nSlkID == 17)
        {
            tmptime = UnitySystemConf.SystemData.m_uiBMCTime;
        }
        if (rechargeInfo.m_Type == 1)
        {
            m_uiRechargeInfo.m_GameObject_MonthCard.SetActive(true);
            // No stored time, or iOS review, shows the reward amount (base plus money) instead of
            // days left.
            if (tmptime == 0 || InitServerConfig.bIosReview)
            {
                m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
                CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
                m_uiRechargeInfo.m_Label_monthreward1.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { rechargeInfo.m_BaseMoney + rechargeInfo.m_Money });
            }
            else
            {
                System.DateTime tmptime_beg = CTools.Instance().TransTimeToE8((int)tmptime);

                System.DateTime tmp_now = CTools.Instance().TransTimeToE8((int)CTools.Instance().GetSeverTime());
                TimeSpan tmp = tmp_now.Subtract(tmptime_beg);

                CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip4");

                // The end time and now are both server time in E8. Whole days left are shown while
                // they are above zero. Under one day left, the first branch fails and the second
                // shows "1".
                if (tmp_now.CompareTo(tmptime_beg) < 0 && (-tmp).Days > 0)
                {
                    m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(true);
                    m_uiRechargeInfo.m_Label_monthdays.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { -tmp.Days });
                }
                else if (tmp_now.CompareTo(tmptime_beg) <= 0 && (-tmp).TotalSeconds > 0)
                {
                    m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(true);
                    m_uiRechargeInfo.m_Label_monthdays.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { 1 });
                }
                else
                {
                    // Once the stored time has passed, the card falls back to the reward amount
                    // text.
                    m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
                    tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
                    m_uiRechargeInfo.m_Label_monthreward1.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { rechargeInfo.m_BaseMoney + rechargeInfo.m_Money });
                    
                    
                }
            }
            int expiredays = 100;
            // ID 17 fills reward label 3 from UIRechargeVip12, other IDs fill label 2 from
            // UIRechargeVip6; in iOS review these show only when the stored time is 0.
            if (nSlkID == 17)
            {
                if(InitServerConfig.bIosReview)
                {
                    m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(tmptime == 0);
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(tmptime == 0);
                }
                else
                {
                    m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(true);
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(true);
                }
                CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip12");
                if (!tmpValue.GetError())
                {
                    
                    m_uiRechargeInfo.m_Label_monthreward3.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { expiredays });
                }
                // Only ID 17 hides the days label, so the days line set above stays visible on
                // other type 1 cards.
                m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(false);
            }
            else
            {
                if (InitServerConfig.bIosReview)
                {
                    m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(tmptime == 0);
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(tmptime == 0);
                }
                else
                {
                    m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(true );
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(true);
                }
                CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip6");
                if (!tmpValue.GetError())
                {
                   
                    m_uiRechargeInfo.m_Label_monthreward2.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { expiredays });
                }
               
            }
        }
        else if (rechargeInfo.m_Type == 2)
        {
            // Type 2: the first-purchase reward label shows while the gold flag bit is clear, the
            // regular one after.
            m_uiRechargeInfo.m_GameObject_Present.SetActive(true);
            m_uiRechargeInfo.m_Label_FristCardreward.gameObject.SetActive(isSrc);
            m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(!isSrc);

            // m_Double is in tenths: base 300 with m_Double 20 shows "600", with 10 shows "300".
            m_uiRechargeInfo.m_Label_FristCardreward.text = (rechargeInfo.m_BaseMoney * (rechargeInfo.m_Double / 10f)).ToString();
            m_uiRechargeInfo.m_Label_Cardreward.text = (rechargeInfo.m_Money).ToString();
            
            // && binds tighter than ||, so the extra info hides when m_Money is 0 after the first
            // purchase, or whenever m_Double is 0.
            if (rechargeInfo.m_Money == 0 && !isSrc || rechargeInfo.m_Double == 0)
            {
                m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(false);
                m_uiRechargeInfo.m_GameObject_PresentInfo.gameObject.SetActive(false);
            }
            m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
            CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
            // This amount is m_RMB times 10, unlike the other types, which use base plus money.
            m_uiRechargeInfo.m_Label_monthreward1.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { rechargeInfo.m_RMB * 10 });
           
        }
        else if (rechargeInfo.m_Type == 5)
        {
            //总替换，否则升级时文本不会好
            CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
            m_uiRechargeInfo.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { rechargeInfo.m_BaseMoney + rechargeInfo.m_Money});
            // The sold-out mark follows bit 14 of m_usCashFlag directly: set shows it, clear hides
            // it.
            bool bIsRewarded = !CTools.Instance().GetFlagStateForUShort(UnitySystemConf.SystemData.m_usCashFlag, 14ul);
            m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(true);
            m_uiRechargeInfo.m_GameObject_SoldOut.gameObject.SetActive(!bIsRewarded);
           
        }
        else if (rechargeInfo.m_Type == 4)
        {
            // Type 4 shows the same gift layout as type 5 but has no sold-out check.
            m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(true);
            CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
            m_uiRechargeInfo.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { rechargeInfo.m_BaseMoney + rechargeInfo.m_Money}); 
        }

        uiRechargeInfoObj.SetActive(true);
        // Both maps key on fresh objects from the pool, and the ID is what OnBtnChoose and
        // ClearRechargeInfos rely on later.
        m_GetRechargeBtns.Add(m_uiRechargeInfo.m_Button_choose, rechargeInfo.m_ID);
        m_GetRechargeInfos.Add(uiRechargeInfoObj, rechargeInfo.m_ID);

        // The price comes from a field named after the language's currency, e.g. m_Money "EUR"
        // reads m_RMB_EUR; 499 shows as "4.99". The field must hold an int for the unbox, and a
        // missing language row leaves both price labels unchanged.
        CData_LanguageChange_Element languageInfo = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if (!languageInfo.GetError())
        {
            m_uiRechargeInfo.m_Label_CardMoney.text = languageInfo.m_Money;
            string propName = "m_RMB_" + languageInfo.m_Money;
            FieldInfo fieldInfo = rechargeInfo.GetType().GetField(propName);
            if (fieldInfo != null)
            {
                object propValue = fieldInfo.GetValue(rechargeInfo);
                if (propValue != null)
                {
                    m_uiRechargeInfo.m_Label_moneynums.text = ((int)(propValue ) / 100f).ToString();
                }
            }
            else
            {
                // Without a matching field the card falls back to USD, using m_RMB in hundredths.
                m_uiRechargeInfo.m_Label_CardMoney.text = "USD";
                m_uiRechargeInfo.m_Label_moneynums.text = (rechargeInfo.m_RMB / 100f).ToString();
            }
        }

        UIEventListener.Get(m_uiRechargeInfo.m_Button_choose).onClick = OnBtnChoose;
    }

    /// <summary>
    /// While the IsRecharge config is "0", a tip is shown and no order is made; otherwise types 4
    /// and 5 open the gift frame with the ID, and the rest request an order number from the server.
    /// </summary>
    public void OnBtnChoose(GameObject go)
    {
        ILog.Warn("CRechargeVip OnBtnChoose.....................1");
        { 
            CData_ParameterConfig_Element item = CData_ParameterConfig.GetInstance().GetValue_ByIndex("IsRecharge");
            if (!item.GetError() && item.m_Value == "0")
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 20000, null);
                return ;
            }

        }

        // The clicked button must have been added by AddRechargeInfo, or this lookup throws.
        int ID = m_GetRechargeBtns[go];
        CData_Recharge_Element infodata = CData_Recharge.GetInstance().GetValue_ByID(ID);
        if (infodata.GetError())
        {
            return;
        }
        if (infodata.m_Type == 4 || infodata.m_Type == 5)
        {
            Mgr.UI.Active(FrameID.FRAME_RECHARGEGIFT, ID, true, eUIPrioType.Prio_Default);
            return;
        }
        else
        {
            ILog.Warn("CRechargeVip OnBtnChoose.....................2");

            CSMsgRequestGetOrder tmpMsg = new CSMsgRequestGetOrder();
            // Both message fields are ushort, so the ID and m_RMB must fit in 0..65535 to be sent
            // unchanged.
            tmpMsg.m_usType = (ushort)infodata.m_ID;
            tmpMsg.m_usCash = (ushort)infodata.m_RMB;
            object[] objArr = new object[] {
						tmpMsg};
            AppInvoker.CallServer(eMsgOperateType.eMsgOperateType_SC_GetOrderNo, objArr);
        }
        ILog.Warn("CRechargeVip OnBtnChoose.....................3");
    }

    /// <summary>
    /// Fills the privilege page for the current page number: reward item, two prices, level label,
    /// description, buy state, page buttons and badges.
    /// </summary>
    public void ShowPrivilegeByVIP()
    {


        int nVipLv = m_nCurVipPrivilegeNO;



        //文本
        CData_AttributeName_Element tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
        int nItemID = CData_Vip.GetInstance().GetValue_ByVipLv(nVipLv).m_ItemId;
        m_GetRechargeVipInfo.m_Label_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_ItemName;

        tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip9");
        m_GetRechargeVipInfo.m_Label_rebatenew.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { CData_Vip.GetInstance().GetValue_ByVipLv(nVipLv).m_Costprice });

        tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip10");
        m_GetRechargeVipInfo.m_Label_rebateold.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { CData_Vip.GetInstance().GetValue_ByVipLv(nVipLv).m_Agioprice });

        tmpValue = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip11");
        m_GetRechargeVipInfo.m_Label_VipLevel.text = SystemTextManager.ModifyString(tmpValue.m_Name, "%d", new object[] { nVipLv });

        m_GetRechargeVipInfo.m_Sprite_ItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_Icon;
       

        CData_Item_Element data = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        // The atlas is switched only when its name is known to CommAtlas; otherwise the sprite
        // name applies to the atlas already set.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(data.m_atlas))
        {
            m_GetRechargeVipInfo.m_Sprite_ItemIcon.atlas = Mgr.UI. CommAtlas.m_IconAtlas[data.m_atlas];
        }

        // Descriptions store literal "/n" markers, which become real line breaks here.
        string szVipDesc = CData_Vip.GetInstance().GetValue_ByVipLv(nVipLv).m_Description.Replace("/n", "\n");
        if(InitServerConfig.bIosReview)
        {
            CData_AttributeName_Element vipname = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");
            if (!vipname.GetError())
            {
                // In iOS review every "VIP" in the text is replaced by the VipTempName entry when
                // that entry exists.
                szVipDesc = szVipDesc.Replace("VIP", vipname.m_Name);
            }
        }
        m_GetRechargeVipInfo.m_Label_VipText.text = szVipDesc;

        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_sellvip).onClick = OnBtnSellVIP;
        bool bBuy = GetCanBuyVipPack();
        // A set flag for this level hides the sell button and shows the completed mark.
        m_GetRechargeVipInfo.m_Button_sellvip.SetActive (!bBuy);
        m_GetRechargeVipInfo.m_complete_buy.SetActive(bBuy);

        string szStr = string.Empty;
        CData_AttributeName_Element tmpStrings = DataHelper.GetValue_ByIndex_AttributeName("VipString");
        if (!tmpStrings.GetError())
        {
            szStr = tmpStrings.m_Name;
        }

        bool bDown  =(!(nVipLv == 0));
        // Up is hidden at nVIPMax or once the page reaches the player's level plus 3; a level 2
        // player can browse up to page 5.
        bool bUp = (nVipLv  != nVIPMax) && (nVipLv < UnitySystemConf.SystemData.m_ucVipLv + 3);

        m_GetRechargeVipInfo.m_Button_downpage.SetActive(bDown);
        m_GetRechargeVipInfo.m_Label_downpage.text = szStr + (nVipLv - 1);
        m_GetRechargeVipInfo.m_Button_uppage.SetActive(bUp);

        m_GetRechargeVipInfo.m_Label_uppage.text = szStr + (nVipLv + 1);
        ShowBuyVipPackRedPoint();
    }

    /// <summary>
    /// Reads the flag at index page+1; ShowPrivilegeByVIP treats true as already bought.
    /// </summary>
    public bool GetCanBuyVipPack()
    {
        return CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(m_nCurVipPrivilegeNO + 1));
    }

    /// <summary>
    /// Checks levels 0 up to the lower of nVIPMax and the player's level, and returns true at the
    /// first one whose flag is clear; a level 3 player has flags 1..4 checked.
    /// </summary>
    public bool RefBuyVipPackRedPoint()
    {
        bool bShow = false;
        for (int i0 = 0; i0 <= nVIPMax; ++i0)
        {
            if(UnitySystemConf.SystemData.m_ucVipLv < i0)
            {
                break;
            }

            bool bBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)( i0 + 1));
            if (!bBuy)
            {
                bShow = true;
                break;
            }
        }

        return bShow;
    }

    /// <summary>
    /// Same check restricted to pages below nVIPLV and still capped by the player's level; page 4
    /// for a level 2 player checks levels 0..2.
    /// </summary>
    public bool RefBuyVipPackRedPoint_Last(int nVIPLV)
    {
        bool bShow = false;
        for (int i0 = 0; i0 < nVIPLV; ++i0)
        {
            if (UnitySystemConf.SystemData.m_ucVipLv < i0)
            {
                break;
            }

            bool bBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(i0 + 1));
            if (!bBuy)//可以购买
            {
                bShow = true;
                break;
            }
        }

        return bShow;
    }

    /// <summary>
    /// Scans downward from 12 to just above nVIPLV and skips levels above the player's; page 1 for
    /// a level 3 player checks levels 3 and 2.
    /// </summary>
    public bool RefBuyVipPackRedPoint_Next(int nVIPLV)
    {
        bool bShow = false;
        for (int i0 = 12; i0 > nVIPLV; --i0)
        {
            if (UnitySystemConf.SystemData.m_ucVipLv < i0)
            {
                continue;
            }

            bool bBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(i0 + 1));
            if (!bBuy)//可以购买
            {
                bShow = true;
                break;
            }
        }

        return bShow;
    }

    /// <summary>
    /// Sets badges on the down, up and sell buttons, for unbought packs below, above and on the
    /// current page.
    /// </summary>
    public void ShowBuyVipPackRedPoint()
    {
        bool bShowLast = RefBuyVipPackRedPoint_Last(m_nCurVipPrivilegeNO);
        // The current page shows a badge only for an unbought pack on a level up to the player's
        // VIP level.
        bool bShowCur = (!CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(m_nCurVipPrivilegeNO + 1)) && UnitySystemConf.SystemData.m_ucVipLv >= m_nCurVipPrivilegeNO);
        bool bShowNext = RefBuyVipPackRedPoint_Next(m_nCurVipPrivilegeNO);

        m_GetRechargeVipInfo.m_Sprite_downpageMark.gameObject.SetActive(bShowLast);
        m_GetRechargeVipInfo.m_Sprite_uppageMark.gameObject.SetActive(bShowNext);
        m_GetRechargeVipInfo.m_Sprite_sellvipMark.gameObject.SetActive(bShowCur);
    }

    /// <summary>
    /// Buys the pack of the current page: when the discounted price exceeds the player's diamonds,
    /// a not-enough-money confirm opens; otherwise an activity message of type 5 carrying the page
    /// level is sent.
    /// </summary>
    public void OnBtnSellVIP(GameObject go)
    {
        int nVipLv = m_nCurVipPrivilegeNO;

        CData_Vip_Element item = CData_Vip.GetInstance().GetValue_ByVipLv(nVipLv);
        if (item.GetError())
        {
            return;
        }

        if (item.m_Agioprice > UnitySystemConf.SystemData.m_uiDamond)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, (Enum_RechargeRemind)Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
            return;
        }

        C2SMsgActivity sendMsg = new C2SMsgActivity();

        sendMsg.m_usType = 5;
        sendMsg.m_usPos = (ushort)m_nCurVipPrivilegeNO;

        object[] objArr = new object[] { sendMsg };
        AppInvoker.CallServer(eMsgOperateType.eMsgOperateType_Bus_Node, objArr);
    }
}
