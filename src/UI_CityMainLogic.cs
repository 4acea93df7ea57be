/*
 * Runs the main city screen: it wires each button to the panel it opens, loads the button effects,
 * and keeps the player summary, red dots and countdown labels current. InitView binds the clicks
 * and starts the effect loads, RefreshView fills in the data, ActiveComplete sets the union, war
 * and tutorial state, and Update ticks roughly once a second to redraw the turntable and activity
 * timers. Several fields pass state between these paths: RefActShop picks m_CurActShopID for
 * OpenActShop and the shop countdown, RefreshView sets dt_End and nCurShootTime for CalTime1s, and
 * MainCity flips m_bMainCityBtnOpen for RefreshCityRed. Order matters because RefreshCityRed reads
 * the dots that the other refreshers have already set, and the single instance lives in _script,
 * which Instance() creates on first use.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

///<summary>
///城堡界面逻辑
///</summary>
class UI_CityMainLogic : UIBasePanel
{
    /// <summary>
    /// Shared instance returned by Instance(). The constructor overwrites it with whichever
    /// instance was built last, and Instance() only creates one when the field is still null.
    /// </summary>
    static UI_CityMainLogic _script;

    /// <summary>
    /// Reset to false every time InitView runs.
    /// </summary>
    public bool m_bOpenFromLead = false;
    /// <summary>
    /// Delay in real seconds before the new-server ranking star effect is loaded. CreatEffect case
    /// 9 sets it to 0.5, and Update counts it down and starts the load once when it reaches zero.
    /// </summary>
    float mAnimationWaitTime    = 0f;

    public GameObject m_ui;
    /// <summary>
    /// The one daily-task effect instance. CreateTaskEffect will not make a second one while this
    /// is set, and DestroyTaskEffect clears it when the panel deactivates.
    /// </summary>
    GameObject m_TaskEffect;

    // 2015年4月3日 新激活按钮时间显示碎片
    DateTime dt_End;
    /// <summary>
    /// Turntable use count read from PlayerPrefs in RefreshView under a per-user key. At 6 or more,
    /// CalTime1s hides the turntable button.
    /// </summary>
    public int nCurShootTime = 0;

    // 新激活按钮用到的特效
    GameObject common_ui_herobar_maincitybutton;
    /// <summary>
    /// The effect instances created by the load callbacks are kept in fields so that a second call
    /// to SetScreenAdapt can pass them to the filtering calls. The vip and seven-day effects live
    /// only in locals and are not filtered again.
    /// </summary>
    GameObject common_ui_zhan;
    GameObject common_ui_huodong;
    GameObject common_ui_icon_xing1;
    GameObject common_ui_icon_xing2;
    GameObject common_ui_shouchong_shanguang;
    GameObject common_ui_shouchong1;
    GameObject common_ui_shouchong2;

    /*联盟按钮点击的时候需要加上的联盟红点*/
    private bool isCanShowUnionRedPoint = false;

    /// <summary>
    /// Time.time of the last one-second tick in Update. ActiveComplete resets it, so the first tick
    /// after activation comes about one second later.
    /// </summary>
    float fTimeTemp;

    //当前选中的活动商店ID
    private int m_CurActShopID;
    /// <summary>
    /// Starts true. MainCity flips it, and when it is false, RefreshCityRed lets the main menu dot
    /// combine the dots of the menu's buttons. When it is true, that combined dot is hidden.
    /// </summary>
    public bool m_bMainCityBtnOpen = true;

    /// <summary>
    /// Localised word placed after the day count in the activity shop countdown. It stays empty if
    /// the attribute lookup fails.
    /// </summary>
    string strDay = string.Empty;

    // 角色语音
    GameObject roleSound;

    /// <summary>
    /// 界面脚本
    /// </summary>
    private UI_CityMainUI _UIScript;
    /// <summary>
    /// 获取界面脚本
    /// </summary>
    public UI_CityMainUI m_UIinfo
    {
        // Casts the base panel's UI component the first time it is needed and caches the result.
        // Only a non-null result is cached, so the lookup repeats on every access until the
        // component exists. If the component is of another type, the result is null.
        get
        {
            if(_UIScript == null)
            {
                Component _temp = this.m_UIScriptComponent;
                if(_temp != null)
                {
                    _UIScript = _temp as UI_CityMainUI;
                }
            }
            return _UIScript;
        }
    }

    public List<Transform> m_MoneyLastPos = new List<Transform>();

    /// <summary>
    /// 构造函数
    /// </summary>
    public UI_CityMainLogic(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        // Each construction replaces the shared instance. Instance() constructs one only when none
        // exists.
        _script = this;
        this.bHistory = false;
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected override void InitView()
    {
        // Clears the fight-start flag and turns the 2D UI camera back on before the screen is
        // built.
        GameAllEx.isStartFight = false;
        Mgr.UI.Root.ui_2D_Camera.SetActive(true);

        // Holds the frame's root object for outside use.
        m_ui = FrameObj;

        // 2015年4月8日_调整城堡button的特效加载大概有1.5-2秒(在加载贴图的时候容易出现)，为了避免此类问题，统一合并特效加载，其次效果上面也要作些调整  begin
        for(int i = 0; i < 11; i++)
        {
            // Goes through IDs 1 to 11. ID 1 does nothing, ID 9 only arms the 0.5-second delay
            // handled in Update, and every other ID queues an asynchronous load whose callback
            // attaches the effect to its button later.
            CreatEffect(i + 1);
        }
        // 2015年4月8日_调整城堡button的特效加载大概有1.5-2秒(在加载贴图的时候容易出现)，为了避免此类问题，统一合并特效加载，其次效果上面也要作些调整		end


        UIEventListener.Get(m_UIinfo.m_MissionEnter).onClick = OpenMissionScreen;
        // Each button click goes to one opener. The three activity shop buttons share OpenActShop,
        // which opens the shop ID that RefActShop last stored, whichever button was pressed.
        UIEventListener.Get(m_UIinfo.m_Button_Mail).onClick = OpenSysMail;
        UIEventListener.Get(m_UIinfo.m_Pvp).onClick = OpenFightPlace;
        UIEventListener.Get(m_UIinfo.m_Signin).onClick = OpenMonthSignin;
        UIEventListener.Get(m_UIinfo.m_Task).onClick = OpenTask;
        UIEventListener.Get(m_UIinfo.m_bag).onClick = OpenBag;
        UIEventListener.Get(m_UIinfo.m_HeroList).onClick = OpenHeroList;
        UIEventListener.Get(m_UIinfo.m_Button_chatinto).onClick = OpenChat;
        UIEventListener.Get(this.m_UIinfo.m_Button_Shop).onClick = OpenShop;
        UIEventListener.Get(m_UIinfo.m_Button_AvatarMain).onClick = OpenPlayerHead;
        UIEventListener.Get(m_UIinfo.m_Recharge).onClick = OpenRecharpeVip;
        UIEventListener.Get(m_UIinfo.m_FirstRecharge).onClick = OpenFirstRecharge;
        UIEventListener.Get(m_UIinfo.m_DaliyRecharge).onClick = OpenDaliyRecharge;
        UIEventListener.Get(m_UIinfo.m_Famous).onClick = OpenRanklist;
        UIEventListener.Get(m_UIinfo.m_Lead).onClick = OpenLead;
        UIEventListener.Get(m_UIinfo.m_GrowFounds).onClick = OpenGrowFounds;
        UIEventListener.Get(m_UIinfo.m_Button_NewSever).onClick = OpenNewSever;
        UIEventListener.Get(m_UIinfo.m_War).onClick = OpenWar;
        UIEventListener.Get(m_UIinfo.m_HardChallenge).onClick = OpenHardChallenge;
        // The default click sound is turned off for the main menu button because MainCity plays
        // its own back or press sound depending on the state.
        UIEventListener.Get(m_UIinfo.m_Button_MainCity).bPlayBtnMusic = false;//2015年5月23日 设置按钮的相关音效
        UIEventListener.Get(m_UIinfo.m_Button_MainCity).onClick = MainCity;
        UIEventListener.Get(m_UIinfo.m_Button_MainCityAcitivity).onClick = MainCityAcitivity;
        UIEventListener.Get(m_UIinfo.m_Button_Summon).onClick = OpenSummonView;
        UIEventListener.Get(m_UIinfo.m_Button_Bar).onClick = OpenBar;
        UIEventListener.Get(this.m_UIinfo.m_Button_ArmyGroup).onClick = OpenArmayGroup;
        UIEventListener.Get(m_UIinfo.m_VipLevel_Avatar.gameObject).onClick = OpenVipPrivilege;
        UIEventListener.Get(this.m_UIinfo.m_Gun).onClick = OpenGunSkill;
        UIEventListener.Get(m_UIinfo.m_Button_TurnTable).onClick = OpenTurnTable;
        UIEventListener.Get(m_UIinfo.m_Button_Rank).onClick = OpenRank;
        UIEventListener.Get(m_UIinfo.m_ActShopID3).onClick = OpenActShop;//2015年5月12日 联盟活动商店
        UIEventListener.Get(m_UIinfo.m_ActShopID4).onClick = OpenActShop;//2015年5月12日 竞技场活动商店
        UIEventListener.Get(m_UIinfo.m_ActShopID5).onClick = OpenActShop;//2015年5月12日 玩家等级活动商店
        UIEventListener.Get(m_UIinfo.m_Button_FestivalActivity).onClick = OpenFestivalActivity;// 2015年9月10日 打开节日活动界面
        UIEventListener.Get(m_UIinfo.m_Button_NewServerActivity).onClick = OpenNewServerActivity;// 2015年9月11日 打开新服活动界面
        //2015年10月12日 “充值优惠”活动按钮
        UIEventListener.Get(m_UIinfo.m_Button_RechargeGift).onClick = OpenRechargeGift;
        UIEventListener.Get(m_UIinfo.m_Button_LevelGift).onClick = OpenRechargeLvGift;

        // Starts with the task, bar, hot-hero and chat indicators hidden. SetScreenAdapt on this
        // first call records the base positions that later adaptations offset from.
        this.m_bOpenFromLead = false;
        this.m_UIinfo.m_Sprite_TaskPoint.gameObject.SetActive(false);
        this.SetPointVisible(false);
        this.SetHotHeroPointVisible(false);
        this.SetScreenAdapt();
        this.SetChatPoint(false);

        // On the iOS review build, the VIP icon, background and label are hidden before anything
        // else is shown.
        ShowVIPForIOS();

        // The key is the user ID plus a suffix, and only whether it exists is tested. The welcome
        // sound therefore plays once per user in this PlayerPrefs store, and only above level 1.
        // The stored create-day value is not read here.
        if(!PlayerPrefs.HasKey(UnitySystemConf.SystemData.uID.ToString() + JsonHashIDs.WelcomeSound) && UnitySystemConf.SystemData.m_ucLevel > 1)//欢迎音效一次
        {
            PlayerPrefs.SetInt(UnitySystemConf.SystemData.uID.ToString() + JsonHashIDs.WelcomeSound, UnitySystemConf.SystemData.m_iCreateDayNum);
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_ENTERCITY_LEVEL1);
        }
        // Passes the union match start and end times from the parameter table to the union PvP
        // panel. A missing entry is skipped, but a value that is not a number makes int.Parse
        // throw.
        CData_ParameterConfig_Element _TempInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchStartTime");
        if(!_TempInfo.GetError())
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActStarTime(int.Parse(_TempInfo.m_Value));
        }

        _TempInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchEndTime");
        if(!_TempInfo.GetError())
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActEndTime(int.Parse(_TempInfo.m_Value));
        }

        // The weekday list is separated by semicolons, for example "1;3;5" becomes [1, 3, 5].
        // Every piece must parse as an int, otherwise int.Parse throws and InitView stops here.
        _TempInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchStartDate");
        if(!_TempInfo.GetError())
        {
            List<int> _WeekDays = new List<int>();
            string[] _WeekDayStrs = _TempInfo.m_Value.Split(';');
            for(int i = 0; i < _WeekDayStrs.Length; i++)
            {
                _WeekDays.Add(int.Parse(_WeekDayStrs[i]));
            }
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActWeekTime(_WeekDays);
        }

        // 天时间按键精灵
        CData_AttributeName_Element _DayName = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if(!_DayName.GetError())
        {
            strDay = _DayName.m_Name;
        }
    }
    /// <summary>
    /// Maps each effect ID to its resource load and callback. IDs 3 and 11 both load
    /// "common_ui_shouchong" but attach it to different anchors. ID 9 loads nothing immediately; it
    /// only starts the Update delay.
    /// </summary>
    void CreatEffect(int ID)
    {
        switch(ID)
        {
            case 1:
                break;
            case 2:
                // 铁匠
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_herobar_maincitybutton", EffectCallBack2);
                break;
            case 3:
                // 充值祈福
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_shouchong", EffectCallBack3);
                break;
            case 4:
                // 活动按钮
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_huodong", EffectCallBack4);
                break;
            case 5:
                // 军团按钮
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_vip", EffectCallBack5);
                break;
            case 6:
                // 联盟按钮
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_zhan", EffectCallBack6);
                break;
            case 7:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_shouchong_shanguang", EffectCallBack7);
                break;
            case 8:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_icon_xing", EffectCallBack8);
                break;
            case 9:
                // 新服排行按钮
                mAnimationWaitTime = 0.5f;
                break;
            case 10:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_7day_maincitybutton", EffectCallBack10);
                break;
            case 11:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_shouchong", EffectCallBack11);
                break;
        }
    }

    /// <summary>
    /// Rebuilds the name label in the main hero's quality colour. Quality stays 0 when the hero
    /// table is null or has no main hero. The name is closed with "[-]", which ends the NGUI colour
    /// tag that the prefix opens.
    /// </summary>
    public void RefreshAvatName()
    {
        if(Instance().m_UIinfo != null)
        {
            int nQuality = 0;

            if(UnitySystemConf.SystemData.m_heroInfos != null && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.MainHeroID))
            {
                nQuality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality;
            }

            string _color = StaticMethod.QualityColor(nQuality);

            m_UIinfo.m_Label_AvatarName.text = _color + UnitySystemConf.SystemData.m_strName + "[-]";
        }
    }
    /// <summary>
    /// A null object means the load produced nothing, so the effect is skipped. Otherwise the
    /// effect is created under the bar anchor with its local position and scale reset, and it is
    /// drawn behind the bar background.
    /// </summary>
    void EffectCallBack2(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_herobar_maincitybutton = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_herobar_maincitybutton.transform.parent = this.m_UIinfo.m_BarEffPos.transform;
        common_ui_herobar_maincitybutton.transform.localPosition = Vector3.zero;
        common_ui_herobar_maincitybutton.transform.localScale = Vector3.one;
        if(this.m_UIinfo && this.m_UIinfo.m_Background_Bar)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_herobar_maincitybutton, this.m_UIinfo.m_Background_Bar);
        }
    }
    /// <summary>
    /// Same pattern for the first effect on the first-recharge anchor. It is drawn behind the
    /// first-recharge background.
    /// </summary>
    void EffectCallBack3(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_shouchong1 = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong1.transform.parent = this.m_UIinfo.m_FirstRechargeEffPos.transform;
        common_ui_shouchong1.transform.localPosition = Vector3.zero;
        common_ui_shouchong1.transform.localScale = Vector3.one;
        if(this.m_UIinfo && this.m_UIinfo.m_Background_FirstRecharge)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_shouchong1, this.m_UIinfo.m_Background_FirstRecharge);
        }
    }
    /// <summary>
    /// Activity button effect under the sign-in anchor, drawn behind the sign-in background.
    /// </summary>
    void EffectCallBack4(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_huodong = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_huodong.transform.parent = this.m_UIinfo.m_SigninEffPos.transform;
        common_ui_huodong.transform.localPosition = Vector3.zero;
        common_ui_huodong.transform.localScale = Vector3.one;
        if(this.m_UIinfo && this.m_UIinfo.m_Background_Signin)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_huodong, this.m_UIinfo.m_Background_Signin);
        }
    }
    /// <summary>
    /// The VIP effect is kept only in a local and is drawn in front of the VIP level background,
    /// not behind it.
    /// </summary>
    void EffectCallBack5(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        GameObject common_ui_vip = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_vip.transform.parent = this.m_UIinfo.m_VipEffPos.transform;
        common_ui_vip.transform.localPosition = Vector3.zero;
        common_ui_vip.transform.localScale = Vector3.one;
        if(this.m_UIinfo.m_VipLevel_BG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_vip, this.m_UIinfo.m_VipLevel_BG);
        }
    }
    /// <summary>
    /// Power effect under the power anchor, drawn in front of the power background sprite.
    /// </summary>
    void EffectCallBack6(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_zhan = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_zhan.transform.parent = this.m_UIinfo.m_PowerEffPos.transform;
        common_ui_zhan.transform.localPosition = Vector3.zero;
        common_ui_zhan.transform.localScale = Vector3.one;
        if(this.m_UIinfo.m_Sprite_PowerBG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_zhan, this.m_UIinfo.m_Sprite_PowerBG);
        }
    }

    /// <summary>
    /// The flash effect uses a second first-recharge anchor and is drawn in front of the same
    /// first-recharge background that EffectCallBack3's effect sits behind.
    /// </summary>
    void EffectCallBack7(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_shouchong_shanguang = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong_shanguang.transform.parent = this.m_UIinfo.m_FirstRechargeEffPos2.transform;
        common_ui_shouchong_shanguang.transform.localPosition = Vector3.zero;
        common_ui_shouchong_shanguang.transform.localScale = Vector3.one;
        if(this.m_UIinfo.m_Background_FirstRecharge)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_shouchong_shanguang, this.m_UIinfo.m_Background_FirstRecharge);
        }
    }
    /// <summary>
    /// Star effect on the third first-recharge anchor, drawn in front of that background.
    /// </summary>
    void EffectCallBack8(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_icon_xing1 = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_icon_xing1.transform.parent = this.m_UIinfo.m_FirstRechargeEffPos3.transform;
        common_ui_icon_xing1.transform.localPosition = Vector3.zero;
        common_ui_icon_xing1.transform.localScale = Vector3.one;
        if(this.m_UIinfo.m_Background_FirstRecharge)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_icon_xing1, this.m_UIinfo.m_Background_FirstRecharge);
        }
    }
    /// <summary>
    /// Loaded only from Update after the delay ends. It attaches to the sign-in anchor and is drawn
    /// in front of the sign-in background.
    /// </summary>
    void EffectCallBack9(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_icon_xing2 = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_icon_xing2.transform.parent = this.m_UIinfo.m_SigninEffPos.transform;
        common_ui_icon_xing2.transform.localPosition = Vector3.zero;
        common_ui_icon_xing2.transform.localScale = Vector3.one;
        if(this.m_UIinfo.m_Background_Signin)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_icon_xing2, this.m_UIinfo.m_Background_Signin);
        }
    }
    /// <summary>
    /// The seven-day effect is kept only in a local. It is scaled 400 on each axis instead of 1 and
    /// drawn in front of the new-server background.
    /// </summary>
    void EffectCallBack10(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        GameObject common_ui_7day_maincitybutton = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_7day_maincitybutton.transform.parent = this.m_UIinfo.m_NewSeverEffPos.transform;
        common_ui_7day_maincitybutton.transform.localPosition = Vector3.zero;
        common_ui_7day_maincitybutton.transform.localScale = new Vector3(400, 400, 400);
        if(this.m_UIinfo.m_Background_NewSever)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_7day_maincitybutton, this.m_UIinfo.m_Background_NewSever);
        }
    }
    /// <summary>
    /// Second "common_ui_shouchong" instance on the second new-server anchor, drawn behind the
    /// new-server background.
    /// </summary>
    void EffectCallBack11(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }
        common_ui_shouchong2 = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong2.transform.parent = this.m_UIinfo.m_NewSeverEffPos2.transform;
        common_ui_shouchong2.transform.localPosition = Vector3.zero;
        common_ui_shouchong2.transform.localScale = Vector3.one;
        if(this.m_UIinfo.m_Background_NewSever)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_shouchong2, this.m_UIinfo.m_Background_NewSever);
        }
    }

    /// <summary>
    /// 2015年5月12日 打开活动商店
    /// </summary>
    private void OpenActShop(GameObject go)
    {
        // Opens the exchange shop and asks it to request data for m_CurActShopID. That ID is
        // chosen by RefActShop, so RefActShop must have run first.
        Mgr.UI.Active(FrameID.FRAME_BUSEXCHANGESHOP, m_CurActShopID);
        Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(m_CurActShopID);
    }

    /// <summary>
    /// Does nothing until the UI component exists.
    /// </summary>
    public void RefActShop()
    {
        if(m_UIinfo == null)
        {
            return;

        }
        // All three shop buttons are hidden first, so a shop that is missing from the list or
        // closed stays hidden.
        m_UIinfo.m_ActShopID3.SetActive(false);
        m_UIinfo.m_ActShopID4.SetActive(false);
        m_UIinfo.m_ActShopID5.SetActive(false);

        // Entries with no open-time configuration, or with an ID of 100 or more, are skipped. Each
        // open shop overwrites the name label and m_CurActShopID, so when several are open, the
        // last one in list order wins. Only IDs 3, 4 and 5 have buttons, but any other open ID
        // below 100 still sets the label and the current ID.
        for(int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
        {
            int _id = UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID;
            CData_ShopActiveOpenTime_Element _TempInfo = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(_id);

            if(_TempInfo.GetError())
            {
                continue;
            }

            if(UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID >= 100)
            {
                continue;
            }
            //2015年5月12日 活动商店的时间初始化
            bool _IsOpen = CTools.Instance().IsActShopOpen(_id);
            if(_IsOpen)
            {
                m_UIinfo.m_Label_ActShopName.text = _TempInfo.m_ShopName;
                m_CurActShopID = _id;
            }
            switch(_id)
            {
                case 3:
                    m_UIinfo.m_ActShopID3.SetActive(_IsOpen);
                    break;
                case 4:
                    m_UIinfo.m_ActShopID4.SetActive(_IsOpen);
                    break;
                case 5:
                    m_UIinfo.m_ActShopID5.SetActive(_IsOpen);
                    break;

            }
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public override void RefreshView()
    {
        // Prepares the recharge gift counts first. ShowFestivalActivity and CalTime1sEx later
        // query that same panel for the level gift.
        Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).InitRechargeTimes();
        Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetAllRechargeTimes();
        // 界面赋值 			
        ShowUserInfo();
        // 充值赋值 
        ShowRecharpeBtn();
        //任务赋值
        ShowCanGetReward();

        // 过渡版本精灵
        m_UIinfo.m_Activitypos.SetActive(!InitServerConfig.bIosReview);

        // 资源栏赋值
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        // The new-server button shows while the create-day number is 30 or less. The red-dot
        // refreshers that follow must run before RefreshCityRed, because it reads the dots they
        // set.
        m_UIinfo.m_Button_NewSever.SetActive(UnitySystemConf.SystemData.m_iCreateDayNum <= 30);
        // 角色更换红点
        RefreshRedHeroList();

        // 引导小红点
        RefreshRedLead();

        // 霰弹枪红点
        RefreshGunRedPoint();

        // 	任务粒子效果
        RefreshTaskEffect();

        //召集令按钮小红点
        RefreshRedSummon();

        //菜单红点
        RefreshCityRed();

        //轮回红点
        RefreshHallFrameRed();

        // 8.26 背包战车栏红点
        RefreshShopRed();

        //邮件红点
        SetMailPointState();

        // 赋值节日活动按键
        ShowFestivalActivity();

        // The turntable use count is reset to 0 and then read from PlayerPrefs under HasShootNum
        // plus the user ID. Without a stored key it stays 0.
        nCurShootTime = 0;
        string strShootKey = JsonHashIDs.HasShootNum;
        strShootKey += UnitySystemConf.SystemData.uID;
        if(PlayerPrefs.HasKey(strShootKey))
        {
            nCurShootTime = PlayerPrefs.GetInt(strShootKey);
        }
        // Sets the turntable end time before CalTime1s uses it. RefActShop picks the current shop
        // before CalTime1sEx reads m_CurActShopID for the shop countdown.
        dt_End = CTools.Instance().GetTimeCreate(2);
        CalTime1s();
        RefActShop();
        CalTime1sEx();
    }

    /// <summary>
    /// Saves "day;flag" under "PopIndex" plus the index. The day is the server time's day of the
    /// month, so server day 14 with flag 1 is stored as "14;1".
    /// </summary>
    public void RestPopOutFlag(int nIndex, int nFlag)
    {
        string key = "PopIndex" + nIndex;
        DateTime _ServerTime = CTools.Instance().GetServerTm();
        string value = _ServerTime.Day + ";" + nFlag;
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// Returns true and stores flag 1 when there is no entry or when the stored day differs from
    /// today. On the same day it returns whether the stored flag is 1 and writes the same value
    /// back. A value without a semicolon returns true and is not rewritten.
    /// </summary>
    public bool GetPopOutFlag(int nIndex)
    {
        bool bPop = true;
        string key = "PopIndex" + nIndex;
        string value = PlayerPrefs.GetString(key);
        if(!string.IsNullOrEmpty(value))
        {
            int nDay = 0;
            string[] arrTmp = value.Split(';');
            if(arrTmp.Length > 1)
            {
                nDay = int.Parse(arrTmp[0]);
                if(CTools.Instance().GetServerTm().Day != nDay)
                {
                    bPop = true;
                    RestPopOutFlag(nIndex, 1);
                }
                else
                {
                    bPop = int.Parse(arrTmp[1]) == 1;
                    RestPopOutFlag(nIndex, bPop ? 1 : 0);
                }
            }
        }
        else
        {
            RestPopOutFlag(nIndex, 1);
        }

        return bPop;
    }

    /// <summary>
    /// Chains the login pop-ups from the given index. Each case opens at most one window and
    /// returns; otherwise the method calls itself with the next index. It stops after index 3, or
    /// as soon as the tutorial focus panel is active.
    /// </summary>
    public void PopOutStep(int nIndex)
    {
        // ios审核版，屏蔽特殊活动弹窗
        if(InitServerConfig.bIosReview)
        {
            return;
        }

        // GetPopOutFlag runs before the range check below, so it also reads and writes an entry on
        // the final call with index 4.
        bool bPop = GetPopOutFlag(nIndex);

        bool isCreateTimeTheSame = CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GetSeverTime()) == 0;

        if(nIndex > 3 || Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).actived)
        {
            return;
        }

        switch(nIndex)
        {
            // Index 0 sets the month-reward session flag before checking, so this step is
            // considered once per session. The sign-in window opens only when the day flag allows
            // it and the sign state is 0.
            case 0:
                {

                    if(!UnitySystemConf.SystemData.m_bHasGetMonthReward)
                    {
                        UnitySystemConf.SystemData.m_bHasGetMonthReward = true;
                        if(bPop)
                        {
                            // 有签到可领
                            if(SystemGlobal.m_activity.m_ucIsSign == 0)
                            {
                                OpenMonthSignin(null);
                                return;
                            }
                        }
                    }
                }
                break;
            // Index 1 falls back to a fresh six-byte array when activity data is absent. When flag
            // bit 0 is not set, the first-recharge window opens. Otherwise, the daily recharge
            // window opens if that panel reports bHasGotReward.
            case 1:
                if(!UnitySystemConf.SystemData.m_bHasGetRechargeFirst)
                {
                    UnitySystemConf.SystemData.m_bHasGetRechargeFirst = true;
                    if(bPop)
                    {
                        // 首冲礼包
                        byte[] byteArr = new byte[6];
                        if(SystemGlobal.m_activity != null)
                        {
                            byteArr = SystemGlobal.m_activity.m_ucForever;
                        }

                        bool bFirst = !CTools.Instance().GetFlagStateForByteArray(byteArr, 0);

                        if(bFirst == true)
                        {
                            OpenFirstRecharge(null);
                            return;
                        }
                        // 单日充值
                        else if(Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bHasGotReward())
                        {
                            OpenDaliyRecharge(null);
                            return;
                        }
                    }
                }
                break;
            // Index 2 opens the growth fund when bit 16 of the forever flags is not set. Its
            // session flag is set first, so this is checked once per session.
            case 2:
                {
                    if(!UnitySystemConf.SystemData.m_bHasBuyGrowFound)
                    {
                        UnitySystemConf.SystemData.m_bHasBuyGrowFound = true;
                        if(bPop)
                        {
                            //2015年9月21日 购买了成长基金
                            bool bIsBuyGrowFund = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16);
                            if(bIsBuyGrowFund == false)
                            {
                                OpenGrowFounds(null);
                                return;
                            }
                        }
                    }
                }
                break;
            //新服七天登录
            case 3:
                // Index 3 applies only while the create-day number is 30 or less.
                // RefRedPointShowDay returns the day page to open, or a negative value for none,
                // and a page of 0 or more opens the seven-day panel on it.
                if(UnitySystemConf.SystemData.m_iCreateDayNum > 30)
                {
                    break;
                }

                if(!UnitySystemConf.SystemData.m_bPop7DayAct)
                {
                    UnitySystemConf.SystemData.m_bPop7DayAct = true;
                    if(bPop)
                    {
                        int iResult = Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).RefRedPointShowDay(UnitySystemConf.SystemData.m_iCreateDayNum);
                        if(iResult >= 0)
                        {
                            Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT, iResult);
                            return;
                        }
                    }
                }
				break;
            default:
                break;
        }

        // Nothing opened for this index, so the chain moves on. Index 4 ends it at the range
        // check, so there are at most five calls per chain.
        nIndex++;
        PopOutStep(nIndex);
    }
    // 名人堂红点
    public void RefreshHallFrameRed()
    {
        // The hall-of-fame dot shows when m_ucGiveKudoCnt is below 5 and the player is level 10 or
        // higher.
        if(m_UIinfo.m_Sprite_Famous)
        {
            m_UIinfo.m_Sprite_Famous.gameObject.SetActive(SystemGlobal.m_activity.m_ucGiveKudoCnt < 5 && UnitySystemConf.SystemData.m_ucLevel >= 10);
        }
    }
    // 霰弹枪红点
    public void RefreshGunRedPoint()
    {
        // Active when any of the four guns can be upgraded, as decided by IsHaveGunUp.
        m_UIinfo.m_Sprite_Gun.gameObject.SetActive(IsHaveGunUp());
    }
    // 角色更换红点
    public void RefreshRedHeroList()
    {
        // These two dots toggle the sprite component instead of the GameObject, so RefreshCityRed
        // reads .enabled for them.
        this.m_UIinfo.m_Sprite_HeroListPoint.enabled = StaticMethod.BeRedHeroList();
    }

    // 引导小红点
    public void RefreshRedLead()
    {
        this.m_UIinfo.m_Sprite_LeadPoint.enabled = StaticMethod.BeRedMainHero();
    }
    // 军工厂
    public void RefreshTaskEffect()
    {
        // Queues the effect load on every refresh while a daily task exists. CreateTaskEffect
        // drops the extra loads, and the effect is removed only by DestroyTaskEffect.
        bool _HaveTask = StaticMethod.IsHasDayTask();

        if(_HaveTask)
        {
            Game.ResourceManager.Instance.AddTaskLoad(MapEctypeMenu.m_HaveDayTaskEffectName, CreateTaskEffect);
        }
    }

    public void RefreshShopRed()
    {
        m_UIinfo.m_Sprite_ShopGroupPoint.gameObject.SetActive(StaticMethod.IsShopRed());
    }

    public void RefreshRedSummon()
    {
        bool bRedSummon = StaticMethod.BeRedSummon();

        // Writes only on change, to avoid setting the sprite every refresh.
        if(m_UIinfo.m_Sprite_Summon.enabled != bRedSummon)
        {
            this.m_UIinfo.m_Sprite_Summon.enabled = bRedSummon;
        }
    }

    //军工厂
    void CreateTaskEffect(UnityEngine.Object obj)
    {
        // Skips the effect when the load failed, when the task button is hidden, or when an effect
        // already exists.
        if(!obj || !m_UIinfo.m_Task.activeSelf || m_TaskEffect != null)
        {
            return;
        }
        m_TaskEffect = GameObject.Instantiate(obj) as GameObject;
        m_TaskEffect.transform.parent = m_UIinfo.m_Task.transform;
        m_TaskEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_TaskEffect, this.m_UIinfo.m_Background_Task);
    }

    //军工厂
    void DestroyTaskEffect()
    {
        if(m_TaskEffect)
        {
            GameObject.Destroy(m_TaskEffect);
            m_TaskEffect = null;
        }
    }

    /// <summary>
    /// Base deactivation runs first. Then the task effect and bar tip are removed and the repeating
    /// timers are cleared, which pairs with the timer ReqUnionRedData sets up.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        DestroyTaskEffect();
        CloseBarTip();
        GameTimeMgr.Instance.ClearRepeatTime();
    }

    public void MainCityAcitivity(GameObject go)
    {
        // Plays every UIPlayTween on the activity button forward.
        UIPlayTween[] tween = m_UIinfo.m_Button_MainCityAcitivity.GetComponents<UIPlayTween>();

        for(int i = 0; i < tween.Length; ++i)
        {
            tween[i].Play(true);
        }
    }
    /// <summary>
    /// 打开主菜单按钮
    /// </summary>
    public void MainCity(GameObject go)
    {
        // Flag true means the buttons are in their reverse tween position. Pressing plays the back
        // sound, clears the flag and plays the tweens forward; pressing again reverses all three.
        // The combined dot is then recomputed for the new state.
        if(m_bMainCityBtnOpen == true)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1.0f, true);
            m_bMainCityBtnOpen = false;
            SetButtonPostion(true);
        }
        else
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_Press), false, 1.0f, true);
            m_bMainCityBtnOpen = true;
            SetButtonPostion(false);
        }

        RefreshCityRed();
    }

    //个按钮红点刷新
    private void RefreshCityRed()
    {
        //是否显示红点
        bool bisRed = !m_bMainCityBtnOpen;

        //如果是在展开状态就在计算 否则直接不显示
        if(bisRed)
        {
            // These are read from the dots' current state, so they must already be refreshed.
            // Sprite-based dots are read through .enabled and object-based dots through
            // activeSelf.
            bool leadRed = this.m_UIinfo.m_Sprite_LeadPoint.enabled;//引导
            bool listRed = this.m_UIinfo.m_Sprite_HeroListPoint.enabled;//角色
            bool gunRed = m_UIinfo.m_Sprite_Gun.gameObject.activeSelf;//特工
            bool summonRed = m_UIinfo.m_Sprite_Summon.enabled;//召集
            bool barTaskRed = m_UIinfo.m_Sprite_TaskPoint.gameObject.activeSelf;//军工厂
            bool barRed = m_UIinfo.m_Sprite_BarPoint.gameObject.activeSelf;//酒吧

            //这里红点不一样是因为军工厂还有额外的条件
            bisRed = listRed || leadRed || gunRed || summonRed || barTaskRed || barRed;
        }

        // Only calls SetActive when the visibility actually changes.
        if(this.m_UIinfo.m_Sprite_MainCityRed.gameObject.activeSelf != bisRed)
        {
            this.m_UIinfo.m_Sprite_MainCityRed.gameObject.SetActive(bisRed);
        }
    }

    /// <summary>
    /// 设置按钮位置
    /// </summary>
    /// <param name='isMove'>
    /// Is move.
    /// </param>
    private void SetButtonPostion(bool isMove)
    {
        // Each of these nine buttons must carry a TweenPosition, otherwise the Play calls below
        // throw.
        TweenPosition barTween = this.m_UIinfo.m_Button_Bar.GetComponent<TweenPosition>();
        TweenPosition markTween = this.m_UIinfo.m_Button_Shop.GetComponent<TweenPosition>();
        TweenPosition unionTween = this.m_UIinfo.m_Button_ArmyGroup.GetComponent<TweenPosition>();
        TweenPosition leadTween = this.m_UIinfo.m_Lead.GetComponent<TweenPosition>();
        TweenPosition heroTween = this.m_UIinfo.m_HeroList.GetComponent<TweenPosition>();
        TweenPosition gunTween = this.m_UIinfo.m_Gun.GetComponent<TweenPosition>();
        TweenPosition summonTween = this.m_UIinfo.m_Button_Summon.GetComponent<TweenPosition>();
        TweenPosition bagTween = this.m_UIinfo.m_bag.GetComponent<TweenPosition>();
        TweenPosition missTween = this.m_UIinfo.m_Task.GetComponent<TweenPosition>();

        if(isMove)
        {
            barTween.PlayForward();
            markTween.PlayForward();
            unionTween.PlayForward();
            leadTween.PlayForward();
            heroTween.PlayForward();
            gunTween.PlayForward();
            summonTween.PlayForward();
            bagTween.PlayForward();
            missTween.PlayForward();
        }
        else
        {
            barTween.PlayReverse();
            markTween.PlayReverse();
            unionTween.PlayReverse();
            leadTween.PlayReverse();
            heroTween.PlayReverse();
            gunTween.PlayReverse();
            summonTween.PlayReverse();
            bagTween.PlayReverse();
            missTween.PlayReverse();
        }

        // The plus sprite shows and the main-city background hides when the buttons are tweened
        // forward; the reverse holds when they tween back.
        this.m_UIinfo.m_Sprite_plus.gameObject.SetActive(isMove);
        this.m_UIinfo.m_Background_MainCity.gameObject.SetActive(!isMove);
    }

    /// <summary> 
    /// 判断是否有任务可领取 
    /// </summary> 
    public void ShowCanGetReward()
    {
        // Despite their names, Achievement collects the task frame's checks and Task collects the
        // achievement frame's. Both stay false when the frame is not present.
        bool Achievement = false;
        bool Task = false;
        TaskFrame _TaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if(_TaskFrame != null)
        {
            Achievement = _TaskFrame.IsHasTaskComplete() || _TaskFrame.IsHasMonthCardComplete() ||
                _TaskFrame.IsHasPowerComplete() || _TaskFrame.GetAddPower2Flag() || _TaskFrame.IsHasDailyBoxComplete();
        }

        AchievementFrame _AchieveFrame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if(_AchieveFrame != null)
        {
            // Recomputes client data for achievement types 1 to the array length before asking
            // whether any achievement is complete.
            for(int i = 0; i < UnitySystemConf.SystemData.achievesInfo.Length; i++)
            {
                int _achieveType = i + 1;
                AchievementFrame.ClientSetAchieveData(_achieveType);
            }
            Task = _AchieveFrame.IsHasAchieveComplete();
        }

        if(m_UIinfo)
        {
            // The task dot is allowed unless the player is on ordinary map 1 before ectype index
            // 10. OpenTask uses the same test.
            bool _TaskUnlocked = !(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10);
            // 任务小红点，任务达成
            this.m_UIinfo.m_Sprite_TaskPoint.gameObject.SetActive(_TaskUnlocked && (Achievement || Task));

            // 新服小红点
            this.m_UIinfo.m_Sprite_SeverPoint.gameObject.SetActive(Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).RefRedPoint(UnitySystemConf.SystemData.m_iCreateDayNum));

            // 节日活动小红点
            this.m_UIinfo.m_Sprite_ActivityPoint.gameObject.SetActive(Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefRedPoint());

            this.m_UIinfo.m_Sprite_NewServerActivity.gameObject.SetActive(Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsRedAllAct());
            //成长基金小红点
            this.ShowGrowPoint();

            // 活动按钮小红点
            if(SystemGlobal.bHasGetActivityPack)
            {
                CheckCanGetReward();
            }

            //钻石充值小红点
            this.m_UIinfo.m_Sprite_Recharge.gameObject.SetActive(Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).RefBuyVipPackRedPoint());

            //竞技场小红点
            bool redrest = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum > 0 && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7 && (UnitySystemConf.SystemData.m_ucLevel >= 18) ? true : false;
            // redcomp is true below level 10, or with 5 or more PvP matches and no PvP shop dot.
            // For example, a level 12 player with 3 matches gets redcomp false, so the dot shows.
            // A level 8 player gets redcomp true, and redrest needs level 18, so the dot hides. At
            // level 20 with rests left and fewer than 7 reward records, redrest shows the dot
            // either way.
            bool redcomp = (UnitySystemConf.SystemData.m_ucPVPCount >= 5 && !UIShop.RedPointShow(UIShop.ShopSource.PvP)) || (UnitySystemConf.SystemData.m_ucLevel < 10);

            //竞技场与军队排名是否存在红点
            this.m_UIinfo.m_Sprite_PvPPoint.gameObject.SetActive(!redcomp || redrest);

        }
    }

    /// <summary>
    /// 成长基金
    /// </summary>
    public void ShowGrowPoint()
    {
        // Shows the growth fund dot when the fund panel reports one.
        if(m_UIinfo)
        {

            // 成长基金
            this.m_UIinfo.m_Sprite_GrowPoint.gameObject.SetActive(Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).RefRedPoint());

        }
    }

    /// <summary>
    ///  打开战火纷飞
    /// </summary>
    void OpenWar(GameObject go)
    {
        // Clears link state before opening, as most openers here do.
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        ShowWar();
    }

    /// <summary>
    /// 打开生灵涂炭
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    void OpenHardChallenge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
    }

    /// <summary>
    /// 打开战火纷飞（暂存 将来有可能会有特殊需求）
    /// </summary>
    public void ShowWar()
    {
        // Opens the war entry panel with no further checks.
        Mgr.UI.Active(FrameID.FRAME_WARENTER);
    }

    public override void Update()
    {
        // Base update runs first.
        base.Update();

        if(mAnimationWaitTime > 0f && Time.timeScale > 0f)
        {
            // Dividing by timeScale turns the scaled frame time back into real seconds, so a
            // slow-motion or sped-up game does not change the 0.5 second delay; a paused game
            // holds it.
            mAnimationWaitTime -= Time.deltaTime / Time.timeScale;
            // Fires once: after the countdown reaches zero, the check above fails on later frames.
            if(mAnimationWaitTime <= 0f)
            {
                // 新服七天登录排行
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_icon_xing", EffectCallBack9);
            }
        }

        // Runs a tick only when more than one second of Time.time has passed since the last tick.
        if(Time.time - fTimeTemp > 1f)
        {
            // Server time is shifted back 15 seconds and converted with TransTimeToE8. When that
            // shifted time is exactly 18:00:00, the PvP dot is forced on and fresh PvP info is
            // requested.
            int _TimeTemp = (int)CTools.Instance().GetSeverTime() - (15);

            //每日18刷新竞技场红点
            DateTime _TempTime = CTools.Instance().TransTimeToE8(_TimeTemp);
            if(_TempTime.Hour == 18 && _TempTime.Minute == 0 && _TempTime.Second == 0)
            {
                this.m_UIinfo.m_Sprite_PvPPoint.gameObject.SetActive(true);
                GameAllEx.Instance.SendGetPvpInfoMsg();
            }

            // The turntable countdown, the tick timestamp reset and the other countdowns are
            // updated together on every tick.
            CalTime1s();
            fTimeTemp = Time.time;

            CalTime1sEx();
        }
    }

    /// <summary>
    /// Holiday type 0 gives the festival title, and the button shows while special activity 0 is
    /// on. The label keeps its old text when the row is missing.
    /// </summary>
    public void ShowFestivalActivity()
    {
        // 节日活动标题更改
        CData_HolidayDate_Element _TempInfo = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if(!_TempInfo.GetError())
        {
            m_UIinfo.m_Label_FestivalActivity.text = _TempInfo.m_HolidayTitle;
        }
        m_UIinfo.m_Button_FestivalActivity.SetActive(CTools.Instance().IsSpecialAct(0));

        // 2015年9月11日 新服活动时间赋值
        CData_NewServerDate_Element _TempInfoNewSever = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(0, 0);
        // New-server row (0, 0) gives the label and logo, and the button shows while that panel
        // reports the current week.
        if(!_TempInfoNewSever.GetError())
        {
            m_UIinfo.m_Label_NewServerActivity.text = _TempInfoNewSever.m_LableName;
            m_UIinfo.m_Background_NewServerActivity.spriteName = _TempInfoNewSever.m_PicLogo;
        }
        m_UIinfo.m_Button_NewServerActivity.SetActive(Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek());

        //2015年10月12日 “充值优惠”
        m_UIinfo.m_Button_RechargeGift.SetActive(CTools.Instance().IsSpecialAct(6) || CTools.Instance().IsSpecialAct(7));
        // The level gift button shows when IsShowLvGift is non-zero. CalTime1sEx checks this again
        // every tick.
        m_UIinfo.m_Button_LevelGift.SetActive(Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).IsShowLvGift() != 0);
    }

    /// <summary>
    /// The first-recharge flag is bit 0 of the forever flags, read from a fresh six-byte array when
    /// activity data is absent. While that bit is not set, the first-recharge button replaces the
    /// regular recharge button.
    /// </summary>
    public void ShowRecharpeBtn()
    {
        byte[] byteArr = new byte[6];
        if(SystemGlobal.m_activity != null)
        {
            byteArr = SystemGlobal.m_activity.m_ucForever;
        }

        bool bFirst = !CTools.Instance().GetFlagStateForByteArray(byteArr, 0);

        if(m_UIinfo)
        {
            // The daily recharge dot needs both bCanGetReward and bHasGotReward to be true.
            bool bDaliy = Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bCanGetReward();

            byte bGot = (byte)(Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bHasGotReward() ? 1 : 0);

            //单日充值
            m_UIinfo.m_Sprite_DaliyRecharge.gameObject.SetActive(bDaliy && (bGot == 1));

            //钻石充值
            m_UIinfo.m_FirstRecharge.SetActive(bFirst);
            m_UIinfo.m_Recharge.SetActive(!bFirst);

            // The first-recharge dot shows when VIP experience reaches the "FirstCharge"
            // parameter, which defaults to 1. A value that is not a number makes int.Parse throw.
            int EnterVip = 1;
            CData_ParameterConfig_Element ElementInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("FirstCharge");
            if(!ElementInfo.GetError())
            {
                EnterVip = int.Parse(ElementInfo.m_Value);
            }

            m_UIinfo.m_Sprite_FirstRecharge.gameObject.SetActive(bFirst && UnitySystemConf.SystemData.m_ucVipExp >= EnterVip);
        }
    }

    void OpenPlayerHead(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRFRAME_PlAYERHEAD);
    }

    void OpenGrowFounds(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRFRAME_GROWFUND);
    }
    /// <summary>
    /// Fatigue purchase uses a fixed cost of 50 below the VIP cap. At the cap, VIP below 12 gets a
    /// recharge prompt and VIP 12 or above gets a tip. For example, with a cap of 3 and 3 bought at
    /// VIP 5, the recharge prompt opens. A count above the cap matches no branch and does nothing.
    /// </summary>
    public void OpenbuyFoot(GameObject go)
    {
        int BuyNum = SystemGlobal.m_activity.m_ucBuyFatigueCount;

        int MaxNum = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Fatigue;

        if(UnitySystemConf.SystemData.m_ucVipLv >= 0 && BuyNum < MaxNum)
        {
            int iCost = 50;
            Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, iCost);
        }
        else if(BuyNum == MaxNum && UnitySystemConf.SystemData.m_ucVipLv < 12)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BuyConfirmFull);
        }
        else if(BuyNum == MaxNum && UnitySystemConf.SystemData.m_ucVipLv >= 12)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.BuyConfirmCountFull);
        }
    }

    /// <summary>
    /// The cap is the VIP row's gold-time value times 15, so a value of 2 gives 30. The branches
    /// then follow the same pattern as OpenbuyFoot.
    /// </summary>
    public void OpenGoldHand(GameObject go)
    {
        int GetNum = SystemGlobal.m_activity.m_ucHandGoldCount;
        int MaxNum = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime * 15;

        if(UnitySystemConf.SystemData.m_ucVipLv >= 0 && GetNum < MaxNum)
        {
            Mgr.UI.Active(FrameID.FRAME_GOLDHAND);
        }
        else if(GetNum == MaxNum && UnitySystemConf.SystemData.m_ucVipLv < 12)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP);
        }
        else if(GetNum == MaxNum && UnitySystemConf.SystemData.m_ucVipLv >= 12)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full);
        }
    }

    void OpenRecharpeVip(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
    }

    void OpenDaliyRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSACDAYRECHARGE);
    }

    void OpenFirstRecharge(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST);
    }

    /// <summary>
    ///  打开新服
    /// </summary>
    void OpenNewSever(GameObject go)
    {
        // Opens the seven-day panel and also shows the poster over it.
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT);
        Mgr.UI.GetPanel<UI_Poster>(FrameID.FRAME_POSTER).ShowPosterUI();
    }

    /// <summary>
    ///  打开排行
    /// </summary>
    void OpenRank(GameObject go)
    {
        // At level 10 or higher, this sends the PvP request with the arguments shown. Below that,
        // it shows the level tip with text ID 11017.
        if(UnitySystemConf.SystemData.m_ucLevel >= 10)
        {
            UILinkMgr.Instance.Clear();//清理身上的联系关系
            CPVPEnter.Instance().SendGetPVPMsg(0x04, 0);
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017);
        }
    }

    /// <summary>
    ///  打开排行榜
    /// </summary>
    void OpenRanklist(GameObject go)
    {
        // Same level 10 gate as OpenRank. The hall-of-fame panel is reached through a request
        // instead of by activating it directly.
        if(UnitySystemConf.SystemData.m_ucLevel >= 10)
        {
            UILinkMgr.Instance.Clear();//清理身上的联系关系
            Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SendGetHallFameInfoMsg();
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017);
        }
    }

    // 11月28 进入商城
    void OpenShop(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_SHOPMGR);
    }

    /// <summary>
    /// Requests hot draw info only when function 4 is open. The bar scene loads whether or not it
    /// is open.
    /// </summary>
    void OpenBar(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        bool _isOpenFunction = CTools.Instance().IsOpenFunction(4);
        if(_isOpenFunction)
        {
            GameAllEx.Instance.SendLuckDrawHotInfo();
        }
        ShowBar();
    }

    // 11月28 进入VIP特权
    void OpenVipPrivilege(GameObject go)
    {
        // Opens the recharge panel and then switches it to the page selected by ShowPage(true).
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
        Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
    }

    /// <summary>
    /// Requests union data, then chooses the panel from the union info cached now, without waiting
    /// for the reply. A player with union info goes to the union build panel, and one without goes
    /// to the union panel.
    /// </summary>
    void OpenArmayGroup(GameObject _object)
    {
        // 2015年11月27日使用新的解锁功能开启判别
        if(FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup))
        {
            Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION).SendReqUnionData();
            if(UnitySystemConf.SystemData.m_UnionInfo != null)
            {
                Mgr.UI.Active(FrameID.FRAME_UNIONBUILD);
            }
            else
            {
                Mgr.UI.Active(FrameID.FRAME_UNION);
            }
        }
    }

    public void ShowBar()
    {
        // Loads the bar scene and calls OnSwitchComplete when the switch finishes.
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.BarScene, true, OnSwitchComplete);
    }

    public void OnSwitchComplete(SceneType type)
    {

        // Neither scene type needs any follow-up after the switch.
        switch(type)
        {
            case SceneType.ShopScene:
                break;
            case SceneType.BarScene:
                break;
        }
    }

    /// <summary>
    /// Marks the world map as entered from the main city before choosing a chapter.
    /// </summary>
    public void OpenMissionScreen(GameObject go)
    {
        UILinkMgr.Instance.Clear();

        Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;

        //     2015年4月2日_如果玩法等级比主角等级高，只显示能开的章节，以免开小号小卡
        Dictionary<int, CData_WorldCamera_Element> _CameraTable = CData_WorldCamera.GetInstance().GetAll();
        int OpenNum = 0;
        // Walks the camera table in enumeration order and stops at the first chapter whose entry
        // limit is above the player's level. For example, with limits 1, 10 and 20 on IDs 1, 2 and
        // 3, a level 15 player gets OpenNum 2. If the first limit is already too high, OpenNum
        // stays 0.
        foreach(CData_WorldCamera_Element _Element in _CameraTable.Values)
        {
            if(UnitySystemConf.SystemData.m_ucLevel < _Element.m_EnterLimit)
            {
                break;
            }
            else
            {
                OpenNum = _Element.m_ID;
            }
        }

        int ID;

        ID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
        // Uses the elite map ID instead of the ordinary one when the pass type is not General.
        if(Mgr.Prop.WorldMap.PassType != PassTypeEnmu.General)
        {
            ID = UnitySystemConf.SystemData.m_ucNowEliteMapID;
        }

        // Keeps the map within the unlocked chapters, so a map ID of 3 with OpenNum 2 becomes 2.
        // When OpenNum is 0, Mathf.Clamp returns 0.
        ID = Mathf.Clamp(ID, 1, OpenNum);

        // Finds the pass to show, then its story row. It stores the pass, grid and chapter on the
        // world map before sending the worldMap call.
        CData_EctypeCfg_Element _TempInfo = Mgr.Prop.WorldMap.GetShowPass(ID, (int)Mgr.Prop.WorldMap.PassType);
        CData_EctypeStoryCfg_Element _EctypeCfgElement = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(_TempInfo.m_EctypeID);
        Mgr.Prop.WorldMap.SetPassID(_TempInfo.m_EctypeID);
        Mgr.Prop.WorldMap.SetGridID(_EctypeCfgElement.m_EctypeGID);
        Mgr.Prop.WorldMap.SetMapID(_EctypeCfgElement.m_ChapterID);
        Mgr.RPC.Remote.worldMap(ID);

        GameAllEx.Instance.SetFromMapOrMaincity(false, true);

        // Stops the map frame's music if that panel exists.
        MapFrame panel = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        if(panel != null)
        {
            panel.DestoryMusic();
        }
    }

    // 打开顶部热点招募通知
    public void SetHotHeroPointVisible(bool isvisble)
    {
        // Shows or hides the hot recruit notice when the UI exists.
        if(m_UIinfo)
        {
            m_UIinfo.m_HotHeroNotice.gameObject.SetActive(isvisble);
        }
    }

    public void SetPointVisible(bool isvisble)
    {
        if(m_UIinfo)
        {
            // This bar dot is one of the inputs to RefreshCityRed.
            this.m_UIinfo.m_Sprite_BarPoint.gameObject.SetActive(isvisble);
        }
    }

    // 打开每月签到
    public void OpenMonthSignin(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT);
    }
    public void OpenBag(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_BAG);
    }

    /// <summary>
    /// 打开角色界面
    /// </summary>
    public void OpenHeroList(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        // Uses the same path as other callers of LinkHeroList, which also clears the college
        // touch-move flag before opening.
        LinkHeroList(null);
    }
    public void LinkHeroList(GameObject go)
    {
        SystemGlobal.m_CollegeTouchMove = false;
        Mgr.UI.Active(FrameID.FRAME_HEROLIST);
    }
    public void OpenTask(GameObject go)
    {
        // While the player is on ordinary map 1 before ectype index 10, only tip 10084 appears;
        // this matches the task dot test in ShowCanGetReward.
        if(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10084);
            return;
        }
        else
        {
            UILinkMgr.Instance.Clear();//清理身上的联系关系
            Mgr.UI.Active(FrameID.TASK_FRAME);
        }
    }
    /// <summary> 
    /// 判断是否可以有订制有礼的奖励 
    /// </summary> 
    public void CheckCanGetReward()
    {
        //用于判断 记录各活动的可奖励状态 
        bool isCanGetReward = CBusActChallenge.Instance().IsCanGetReward() | CBusActFestival.Instance().IsCanGetReward() | CBusActWell.Instance().IsCanGetReward() | CBusAct.Instance().CheckMonthRewardRedPoint();

        m_UIinfo.m_Sprite_SigninPoint.gameObject.SetActive(isCanGetReward);

    }

    /// <summary>
    /// Quality defaults to 0 without a main hero entry, as in RefreshAvatName.
    /// </summary>
    public void ShowUserInfo()
    {
        int nQuality = 0;
        if(UnitySystemConf.SystemData.m_heroInfos != null && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.MainHeroID))
        {
            nQuality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality;
        }

        string _color = StaticMethod.QualityColor(nQuality);

        m_UIinfo.m_Label_AvatarName.text = _color + UnitySystemConf.SystemData.m_strName + "[-]";
        StaticMethod.SetPlayHeadPic(m_UIinfo.m_Head_Avatar, UnitySystemConf.SystemData.m_ucHeadID);
        m_UIinfo.m_Label_VipLevel.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();

        // Title text and duke sprite come from the lord row for the current command level.
        // RefreshLordInfo sets the title sprite instead.
        CData_Lords_Element _LordInfo = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        m_UIinfo.m_Label_AvatarTitle.text = _LordInfo.m_LordName;
        m_UIinfo.m_Sprite_Duke.spriteName = _LordInfo.m_LordNamePic;

        //兼容老协议
        string headQuality = string.Empty;
        // A frame ID of 1 uses the quality rim for the hero quality. Any other frame ID reads the
        // icon from head type 2 for that frame.
        if(UnitySystemConf.SystemData.m_ucFrameID == 1)
        {
            headQuality = StaticMethod.QualityRimName(nQuality);
        }
        else
        {
            headQuality = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
        }

        m_UIinfo.m_HeadQuality_Avatar.spriteName = headQuality;

        m_UIinfo.m_Label_AvatarLevel.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        RefreshTotalPower();

        //刷新引导按钮背景与头像
        UIButton mLeadBtn = m_UIinfo.m_Lead.GetComponent<UIButton>();
        // Main hero ID 1 gets the "maincity_10003" sprites and any other hero gets
        // "maincity_10003a". The name is used for all four button states and the background.
        if(mLeadBtn != null)
        {
            string picName = string.Empty;
            if(Data_HeroProperty.MainHeroID == 1)
            {
                picName = "maincity_10003";
                mLeadBtn.normalSprite = picName;
                mLeadBtn.hoverSprite = picName;
                mLeadBtn.pressedSprite = picName;
                mLeadBtn.disabledSprite = picName;
                m_UIinfo.m_Background_Lead.spriteName = "maincity_10003";
            }
            else
            {
                picName = "maincity_10003a";
                mLeadBtn.normalSprite = picName;
                mLeadBtn.hoverSprite = picName;
                mLeadBtn.pressedSprite = picName;
                mLeadBtn.disabledSprite = picName;
                m_UIinfo.m_Background_Lead.spriteName = "maincity_10003a";
            }
        }
    }

    /// <summary>
    /// 刷新总战力显示
    /// </summary>
    public void RefreshTotalPower()
    {
        if(m_UIinfo)
        {
            // Shows the total ability from the hero property data.
            m_UIinfo.m_Label_PowerNum.text = Data_HeroProperty.GetData().TotalAbility().ToString();
        }
    }

    public void RefreshLordInfo()
    {
        // Sets the title label and the title sprite. ActiveComplete calls this each time the panel
        // finishes activating.
        CData_Lords_Element _LordInfo = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);

        m_UIinfo.m_Label_AvatarTitle.text = _LordInfo.m_LordName;
        m_UIinfo.m_Sprite_AvatarTitle.spriteName = _LordInfo.m_LordNamePic;
    }

    /// <summary>
    /// 打开聊天界面
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    void OpenChat(GameObject go)
    {
        // Chat opens on the army chat channel.
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.Armychat);
    }

    //打开带兵面板
    public void OpenLead(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系        
        // Opens the role frame on the suit page, then plays the suit button's tweens so that
        // button shows as selected.
        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Suit);

        OpenRoleFrame panel = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        UIPlayTween[] tween = panel.m_RoleFrameInfo.m_SuitButton.GetComponents<UIPlayTween>();
        foreach(UIPlayTween _tween in tween)
        {
            _tween.Play(true);
        }
    }

    //2015年2月11日_隐藏按钮栏
    public void HideButton()
    {
        // Hides the whole button group.
        m_UIinfo.m_Buttonallpos.SetActive(false);
    } // end func

    //2015年2月11日_显示按钮栏
    public void ShowButton()
    {
        // The activity dot is rechecked, once activity data has arrived, before the button group
        // is shown again.
        if(SystemGlobal.bHasGetActivityPack)
        {
            CheckCanGetReward();
        }

        m_UIinfo.m_Buttonallpos.SetActive(true);
    } // end func

    public void HideMoney()
    {
    }

    // 2014年9月11日_显示主界面的邮件按钮
    public void ShowMail()
    {
        // Shows the mail button.
        m_UIinfo.m_Button_Mail.SetActive(true);
    }

    public void ShowMoney()
    {
    }

    public void HidePlayer()
    {
    }

    public void ShowPlayer()
    {
    }

    public void HideChat()
    {
    }

    public void ShowChat()
    {
    }

    void OpenSysMail(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_SYSMAIL);
    }

    void OpenFightPlace(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        ShowFightPlace();
    }

    public void ShowFightPlace()
    {
        // 2015年11月27日使用新的解锁功能开启判别
        if(FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_PVP))
        {
            Mgr.UI.Active(FrameID.FRAME_PVPENTER);
        }
    }

    public void OpenSummonView(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_SUMMON);
    }

    #region 转场资源初始化
    public void MoveMoneyInfo(Transform parent)
    {
    }

    public void ResetMoneyInfo()
    {
    }

    #endregion

    //联盟聊天红点提示
    public void ShowUnionRedPoint(bool isShow)
    {
        // Remaining union battles are the configured count minus battles used, for example 3 minus
        // 1 gives 2. When the entry is missing, the count is 0 and nothing remains.
        int iPVPCount = 0;
        CData_ParameterConfig_Element tempElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
        if(!tempElement.GetError())
        {
            iPVPCount = int.Parse(tempElement.m_Value);
        }
        int iLeftPVPCount = iPVPCount - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
        // The PvP part counts only inside the activity time, and only when battles remain or a
        // reward is pending.
        bool bPVPRedVisible = (iLeftPVPCount > 0 || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime();
        bool bShopRedVisible = false;
        if(UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            bShopRedVisible = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow();
        }
        // Any of the three sources lights the dot from level 30 on. The result is kept in
        // isCanShowUnionRedPoint, which ActiveComplete uses again.
        isCanShowUnionRedPoint = (isShow || bShopRedVisible || bPVPRedVisible) && UnitySystemConf.SystemData.m_ucLevel >= 30;
        if(m_UIinfo)
        {
            m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive(isCanShowUnionRedPoint);
        }
    }

    /// <summary>
    /// 联盟商店红点
    /// </summary>
    public void RefreshUnionShopRedPoint()
    {
        // Considers only the shop achievements and the level 30 gate. It writes the dot directly
        // and leaves isCanShowUnionRedPoint unchanged.
        bool isHasAchieve = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow();
        m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive(isHasAchieve && UnitySystemConf.SystemData.m_ucLevel >= 30);
    }

    /// <summary>
    /// Instance this instance.
    /// </summary>
    public static UI_CityMainLogic Instance()
    {
        // Creates the shared instance with the main city frame and prefab the first time it is
        // needed.
        if(_script == null)
        {
            _script = new UI_CityMainLogic(FrameID.FRAME_CITYMAIN, Enum_PrefabName.UI_CityMain);
        }
        return _script;
    }

    // 是否有可升级的枪械
    public bool IsHaveGunUp()
    {
        bool bCanUp = false;
        // Checks guns 1 to 4. A result of 0 from IsGunCanUp counts as upgradable, and any one such
        // gun is enough.
        for(int i = 1; i <= 4; i++)
        {
            bCanUp |= GunSkillData.GetInstance().IsGunCanUp(i) == 0;
        }
        return bCanUp;
    }

    // 打开新服活动
    public void OpenNewServerActivity(GameObject go)
    {
        // Opens the new-server activity panel.
        Mgr.UI.Active(FrameID.FRAME_NEWSERVERACTIVITY);
    }

    // 打开充值优惠
    public void OpenRechargeGift(GameObject go)
    {
        // Opens the recharge gift panel with no argument.
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew);
    }

    // 打开等级礼包
    public void OpenRechargeLvGift(GameObject go)
    {
        // Opens the same recharge gift panel with true as its argument.
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew, true);
    }

    // 打开节日活动
    public void OpenFestivalActivity(GameObject go)
    {
        // Opens the festival activity panel.
        Mgr.UI.Active(FrameID.FRAME_FESTIVALACTIVITY);
    }

    // 打开转盘
    public void OpenTurnTable(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT);
        // Opens the activity panel and then calls ClooseShoot on it.
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).ClooseShoot();
    }

    // 每秒刷新各活动倒计时
    private void CalTime1sEx()
    {
        // The shop dot is refreshed at exactly minute 0, second 0 of hours 0, 9, 12, 15, 18 and
        // 21.
        DateTime _NowTime = CTools.Instance().TransTimeToE8((int)CTools.Instance().GetSeverTime());

        // 商店整点刷新红点
        bool bRefreshHour = _NowTime.Hour == 0 || _NowTime.Hour == 9 || _NowTime.Hour == 12 || _NowTime.Hour == 15 || _NowTime.Hour == 18 || _NowTime.Hour == 21;
        if(bRefreshHour && _NowTime.Minute == 0 && _NowTime.Second == 0)
        {
            RefreshShopRed();
        }

        // 活动商店倒计时
        string strTime = string.Empty;
        // The returned span is negated, so a shop ending in 1 day 2 h 3 m 4 s shows as "1" plus
        // strDay plus "02:03:04". Once the end has passed, the label is empty. The day part
        // appears only when at least one full day remains.
        TimeSpan _ShopLeft = CTools.Instance().ActShopEndTime(m_CurActShopID);
        int nHour = -_ShopLeft.Hours;
        int nMinute = -_ShopLeft.Minutes;
        int nSecond = -_ShopLeft.Seconds;
        if(-_ShopLeft.TotalSeconds >= 0)
        {
            if(-_ShopLeft.Days > 0)
            {
                strTime = -_ShopLeft.Days + " " + strDay + " ";
            }
            strTime += (nHour < 10 ? "0" : "") + nHour + ":";
            strTime += (nMinute < 10 ? "0" : "") + nMinute + ":";
            strTime += (nSecond < 10 ? "0" : "") + nSecond;
        }
        m_UIinfo.m_Label_ActShopTime.text = strTime;

        // 单日充值倒计时
        if(!Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bHasGotReward())
        {
            m_UIinfo.m_Label_DaliyRechargeTime.gameObject.SetActive(false);
        }
        else
        {
            // The reset hour falls back to 0 when the entry is missing or not a number.
            int nResetHour = 0;
            CData_ParameterConfig_Element _ResetInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ResetHour");
            if(_ResetInfo.GetError() || !int.TryParse(_ResetInfo.m_Value, out nResetHour))
            {
                nResetHour = 0;
            }

            // Counts down to the next reset hour. With reset 5 at 03:20:15, this gives 5−1−3 = 1
            // h, 39 m and 45 s, shown as 01:39:45. With reset 5 at 10:00:00, it gives 18 h 59 m 60
            // s, which the carry steps below turn into 19:00:00.
            int nLeftHour = nResetHour > _NowTime.Hour ? nResetHour - 1 - _NowTime.Hour : 23 + nResetHour - _NowTime.Hour;
            int nLeftMinute = 59 - _NowTime.Minute;
            int nLeftSecond = 60 - _NowTime.Second;
            // At second 0 the full minute carries over, into the hour as well at minute 0.
            if(nLeftSecond == 60)
            {
                nLeftSecond = 0;
                nLeftMinute++;
            }
            if(nLeftMinute == 60)
            {
                nLeftMinute = 0;
                nLeftHour++;
            }

            strTime = (nLeftHour < 10 ? "0" : "") + nLeftHour + ":";
            strTime += (nLeftMinute < 10 ? "0" : "") + nLeftMinute + ":";
            strTime += (nLeftSecond < 10 ? "0" : "") + nLeftSecond;
            m_UIinfo.m_Label_DaliyRechargeTime.text = strTime;
            m_UIinfo.m_Label_DaliyRechargeTime.gameObject.SetActive(true);
        }

        // 新服活动倒计时
        CData_NewServerDate_Element _NewServerInfo = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(0, 0);
        // Shows the countdown to the new-server end, computed from the server open time and the
        // row's end date.
        if(!_NewServerInfo.GetError())
        {
            DateTime _EndTime = CTools.Instance().CalTimeEnd(UnitySystemConf.SystemData.m_uiOpenServerTime, _NewServerInfo.m_EndDate);
            m_UIinfo.m_Label_NewServerActivityTime.text = CTools.Instance().GetCountDownText(_EndTime);
        }

        // 充值优惠倒计时，取两类活动中较晚的结束时间
        int nGiftEnd1 = 0;
        int nGiftEnd2 = 0;
        CData_HolidayDate_Element _HolidayInfo = CData_HolidayDate.GetInstance().GetValue_ByType(6);
        if(!_HolidayInfo.GetError())
        {
            nGiftEnd1 = _HolidayInfo.m_EndDate;
        }
        _HolidayInfo = CData_HolidayDate.GetInstance().GetValue_ByType(7);
        if(!_HolidayInfo.GetError())
        {
            nGiftEnd2 = _HolidayInfo.m_EndDate;
        }
        int nGiftEnd = nGiftEnd1 > nGiftEnd2 ? nGiftEnd1 : nGiftEnd2;
        m_UIinfo.m_Label_RechargeGiftTime.text = CTools.Instance().GetCountDownText(nGiftEnd);

        // 等级礼包倒计时
        uint uLvGiftTime = Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).IsShowLvGift();
        m_UIinfo.m_Button_LevelGift.SetActive(uLvGiftTime > 0);
        if(uLvGiftTime > 0)
        {
            m_UIinfo.m_Label_LevelGiftTime.text = CTools.Instance().GetCalTimeText(uLvGiftTime, false);
        }
    }

    // 转盘活动倒计时
    private void CalTime1s()
    {
        // Six or more turntable uses hide the button for good and skip the countdown.
        if(nCurShootTime >= 6)
        {
            m_UIinfo.m_Button_TurnTable.SetActive(false);
            return;
        }

        // The span from now to dt_End is negated. Hours come from TotalHours, so days fold into
        // hours: 1 day 3 h left shows as "27:mm:ss", without zero padding on the hour.
        TimeSpan _LeftTime = CTools.Instance().TransTimeToE8((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);
        int nHour = (int)(-_LeftTime.TotalHours);
        int nMinute = -_LeftTime.Minutes;
        int nSecond = -_LeftTime.Seconds;

        string strTime = nHour + ":";
        strTime += (nMinute < 10 ? "0" : "") + nMinute + ":";
        strTime += (nSecond < 10 ? "0" : "") + nSecond;
        m_UIinfo.m_Label_TurnTableTime.text = strTime;

        // The button shows only while every part is non-negative and not all zero. Once the end
        // passes, a part turns negative and the button hides.
        bool bTimeOver = nHour == 0 && nMinute == 0 && nSecond == 0;
        bool bShow = !bTimeOver && nHour >= 0 && nMinute >= 0 && nSecond >= 0 && nCurShootTime < 6;
        m_UIinfo.m_Button_TurnTable.SetActive(bShow);
    }

    // 打开枪械技能
    public void OpenGunSkill(GameObject go)
    {
        UILinkMgr.Instance.Clear();//清理身上的联系关系
        Mgr.UI.Active(FrameID.FRAME_GUNSKILLMAIN);
    }

    // ios审核版隐藏VIP显示
    private void ShowVIPForIOS()
    {
        // Hides the VIP badge, background and level label on the iOS review build.
        bool bReview = InitServerConfig.bIosReview;
        m_UIinfo.m_VipLevel_Avatar.gameObject.SetActive(!bReview);
        m_UIinfo.m_VipLevel_BG.gameObject.SetActive(!bReview);
        m_UIinfo.m_Label_VipLevel.gameObject.SetActive(!bReview);
    }

    // 联盟聊天未读数
    public void SetChatPoint(bool bVisible)
    {
        // The argument is not used. The label shows the unread army chat count and is visible
        // whenever that count is non-zero.
        if(!m_UIinfo)
        {
            return;
        }
        m_UIinfo.m_Label_unionchatPointNum.text = UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum.ToString();
        m_UIinfo.m_Label_unionchatPointNum.gameObject.SetActive(UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum != 0);
    }

    // 战争按钮红点
    public void SetWarPointState()
    {
        // The war dot lights if spring hunting, dark hunting or any of the war entry checks or
        // territory exploration reports something to do.
        bool bSpringRed = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).IsNeedRedPointShow();
        WarEnter _WarEnter = Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER);
        bool bWarRed = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsRedPoingtNeedShow();
        bWarRed |= _WarEnter.CanFightHunterHome();
        bWarRed |= TerritoryData.GetInstance().IsNowCanExploreTerritory();
        bWarRed |= _WarEnter.CanHardChallenge();
        bWarRed |= _WarEnter.CanVortex();
        bWarRed |= _WarEnter.CanNoManLand();
        m_UIinfo.m_Sprite_WarPoint.gameObject.SetActive(bSpringRed || bWarRed);
    }

    // 邮件红点
    public void SetMailPointState()
    {
        // Reads through Instance(). The mail dot shows for mail with attachments or while the mail
        // panel's ReqFlag is set.
        if(Instance().m_UIinfo != null)
        {
            bool bHasMail = Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).StillHaveAttchmentMail() || Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ReqFlag;
            Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(bHasMail);
        }
    }

    // 播放角色语音
    public void PlayRoleMusic(int heroid)
    {
        // Picks a random entry from the hero's semicolon-separated sound list. It plays only while
        // no role sound is held in roleSound.
        CData_HeroShowPos_Element _HeroInfo = CData_HeroShowPos.GetInstance().GetValue_ByID(heroid);
        if(!_HeroInfo.GetError() && _HeroInfo.m_HeroSound.Length > 0)
        {
            string[] _Sounds = _HeroInfo.m_HeroSound.Split(';');
            int nIndex = UnityEngine.Random.Range(0, _Sounds.Length);
            if(roleSound == null)
            {
                roleSound = MusicPlayer.StartPlayMusic(_Sounds[nIndex], false, 1.0f, true);
            }
        }
    }

    public void DestoryMusic()
    {
        // Passes the held role sound to MusicPlayer for destruction when one exists.
        if(roleSound != null)
        {
            MusicPlayer.DestoryMusic(roleSound);
        }
    }

    //刷新界面平滑功能
    protected override void ActiveComplete()
    {
        // Resets the tick timestamp before base activation, so Update's first one-second tick
        // counts from here.
        fTimeTemp = Time.time;
        base.ActiveComplete();
        this.RefreshLordInfo();

        int iPVPCount = 0;
        CData_ParameterConfig_Element tempElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
        if(!tempElement.GetError())
        {
            iPVPCount = int.Parse(tempElement.m_Value);
        }
        int iLeftPVPCount = iPVPCount - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;

        //取联盟这两个红点和其他的红点: 官字红点，方，竞技场红点
        bool bPVPRedVisible = (iLeftPVPCount > 0 || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime();

        //2015年7月26日 修改自动引导的接口，所有引导在这方里
        if((UnitySystemConf.SystemData.m_ucRookieStep >= 0x01) || (CTutorial.GetGuideId() > 0 && !CTutorial.s_IsActive))
        {
            CTutorial.EnterCityFrameGuide();
        }

        // Without a union, the remembered union dot is dropped. The army group dot then combines
        // it with the PvP dot, from level 30 on.
        if(UnitySystemConf.SystemData.m_UnionInfo == null)
        {
            isCanShowUnionRedPoint = false;
        }
        this.m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive((isCanShowUnionRedPoint || bPVPRedVisible) && UnitySystemConf.SystemData.m_ucLevel >= 30);
        SetWarPointState();

        //2014年10月25日 增加提示说话气泡
        this.ShowBarTalk();

        //2015年1月15日 聊天按键红点
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
        // Starts the repeating union tip request after the other dots are set.
        ReqUnionRedData();
    }

    private void ReqUnionRedData()
    {
        if(FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup, false))
        {
            if(UnitySystemConf.SystemData.m_UnionInfo != null)
            {
                // Registers a repeating timer of 600 on the frame object, only for players in a
                // union with the function open. OnTime does nothing, and Timeover sends the group
                // tip request to the server.
                GameTimeMgr.Instance.SetTimeBase(frameObj, OnTime, Timeover, "repeat", 600, GameTimeMgr.TimeCircle.TC_Repeat);
            }
        }
    }

    private void OnTime(object arg)
    {
    }

    private void Timeover(object arg)
    {
        CSMsgReqGetGroupTip _msg = new CSMsgReqGetGroupTip();
        object[] param = new object[]{ _msg };
        AppInvoker.CallServer((int)MessageKind.CS_MSGID_ReqGetGroupTip, param);
    }

    private void ShowBarTalk()
    {
        // 钻石数不少于2600时显示
        if(UnitySystemConf.SystemData.m_uiDamond >= 2600 && !PlayerPrefs.HasKey(UnitySystemConf.SystemData.uID.ToString() + JsonHashIDs.BarTip))
        {
            // 引导时不显示
            CData_Tutorial_Element _elem = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(CTutorial.GetGuideId(), CTutorial.GetStepId());
            // The bar tip is suppressed while the current tutorial step targets "UI_CityMain".
            // When the step is not found or targets something else, the tip shows. Either way it
            // needs at least 2600 diamonds and no BarTip key for this user.
            if(!_elem.GetError())
            {
                if(_elem.m_args.Length > 0 && _elem.m_args[0].Equals("UI_CityMain"))
                {
                    return;
                }
                else
                {
                    SetTutorialData();
                }
            }
            else
            {
                SetTutorialData();
            }
        }
    }

    private void SetTutorialData()
    {
        // Sets s_Tip and the bar button as the target before activating the focus panel.
        // CloseBarTip uses s_Tip to know the tip is open.
        CTutorialFocus.GetInstance().s_Tip = true;
        CTutorialFocus.m_target = m_UIinfo.m_Button_Bar;
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
        Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).ShowGirlTalk2();
    }

    private void CloseBarTip()
    {
        // Closes the focus panel only if this screen's bar tip opened it, clearing the flag first.
        if(CTutorialFocus.GetInstance().s_Tip)
        {
            CTutorialFocus.GetInstance().s_Tip = false;
            Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        }
    }

    /// <summary>
    /// 引导开始关联
    /// </summary>
    public void GuideStart()
    {
        // 2015年6月17日 兼容引导按键的处理
        if(UnitySystemConf.SystemData.m_ucRookieStep <= 0x01)
        {
            // Begins the main city tutorial only while the rookie step is 1 or less and below the
            // tutorial's ID.
            int Id = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_MainCity);
            if(Id > 0 && UnitySystemConf.SystemData.m_ucRookieStep < Id)
            {
                CTutorial.Begin(Id, null);
            }
        }
    }

    //2015年2月11日_解决合服导致分辨率框外的显示问题(显示有的时候正常，有的时候不正常) begin  
    bool bInitScreenAdapt = false;
    /// <summary>
    /// Base local positions, captured on the first adaptation so that later calls offset from the
    /// originals instead of adding up.
    /// </summary>
    Vector3 m_AvatarVec3;
    Vector3 m_ActivityposVec3;
    Vector3 m_ButtonallposVec3;
    Vector3 m_ConsumePosVec3;
    Vector3 m_Button_chatintoVec3;
    Vector3 m_Background_blackbgVec3;
    Vector3 m_Button_FestivalActivityVec3;
    public override void SetScreenAdapt()
    {
        if(m_UIinfo == null)
        {
            return;
        }

        // On any call after the first, the stored effect instances are filtered again before
        // positions are checked.
        ScreenAdapt info = GUIRoot.Instance.GetScreenAdapt();

        if(bInitScreenAdapt)
        {
            EffUtil.FilterNode(common_ui_herobar_maincitybutton);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_zhan);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_huodong);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_icon_xing1);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_icon_xing2);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_shouchong_shanguang);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_shouchong1);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_shouchong2);
        }

        // The camera FOV mode without full screen leaves every position untouched.
        if(!info.m_bUseFullScreen && info.m_bUseCameraFov)
        {
            return;
        }

        // Captures the seven base positions only once. Until then, the effect fields above are not
        // filtered.
        if(!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_AvatarVec3 = m_UIinfo.m_Avatar.transform.localPosition;
            m_ActivityposVec3 = m_UIinfo.m_Activitypos.transform.localPosition;
            m_ButtonallposVec3 = m_UIinfo.m_Buttonallpos.transform.localPosition;
            m_ConsumePosVec3 = m_UIinfo.m_ConsumePos.transform.localPosition;
            m_Button_chatintoVec3 = m_UIinfo.m_Button_chatinto.transform.localPosition;
            m_Background_blackbgVec3 = m_UIinfo.m_Background_blackbg.transform.localPosition;
            m_Button_FestivalActivityVec3 = m_UIinfo.m_Button_FestivalActivity.transform.localPosition;
        }

        // Offsets differ per element. The avatar moves +X +Y, the activity group moves +Y, the
        // button group and festival button move +X −Y, the consume group moves −X −Y, chat moves
        // +X, and the black background moves −Y. For example, with deltas of 20 and 10, the avatar
        // goes to (x+20, y+10) and the consume group to (x−20, y−10).
        float fX = m_AvatarVec3.x + info.m_fAdaptDeltaX;
        float fY = m_AvatarVec3.y + info.m_fAdaptDeltaY;
        float fZ = m_AvatarVec3.z;
        m_UIinfo.m_Avatar.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_ActivityposVec3.x;
        fY = m_ActivityposVec3.y + info.m_fAdaptDeltaY;
        fZ = m_ActivityposVec3.z;
        m_UIinfo.m_Activitypos.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_ButtonallposVec3.x + info.m_fAdaptDeltaX;
        fY = m_ButtonallposVec3.y - info.m_fAdaptDeltaY;
        fZ = m_ButtonallposVec3.z;
        m_UIinfo.m_Buttonallpos.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_Button_FestivalActivityVec3.x + info.m_fAdaptDeltaX;
        fY = m_Button_FestivalActivityVec3.y - info.m_fAdaptDeltaY;
        fZ = m_Button_FestivalActivityVec3.z;
        m_UIinfo.m_Button_FestivalActivity.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_ConsumePosVec3.x - info.m_fAdaptDeltaX;
        fY = m_ConsumePosVec3.y - info.m_fAdaptDeltaY;
        fZ = m_ConsumePosVec3.z;
        m_UIinfo.m_ConsumePos.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_Button_chatintoVec3.x + info.m_fAdaptDeltaX;
        fY = m_Button_chatintoVec3.y;
        fZ = m_Button_chatintoVec3.z;
        m_UIinfo.m_Button_chatinto.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_Background_blackbgVec3.x;
        fY = m_Background_blackbgVec3.y - info.m_fAdaptDeltaY;
        fZ = m_Background_blackbgVec3.z;
        m_UIinfo.m_Background_blackbg.transform.localPosition = new Vector3(fX, fY, fZ);
    }
}
