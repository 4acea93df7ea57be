/*
 * Builds a recharge gift panel that lays out one item per recharge table entry in a four-column
 * grid. It runs in one of two modes chosen by the activation argument: level gifts (type 6) or the
 * type 5 and type 4 activity gifts. Level gifts carry a deadline stamp stored in PlayerPrefs per
 * gift ID and player uID, which the public helpers set, read and check against server time. While
 * in level mode, Update refreshes the countdown labels about once a second and rebuilds the grid
 * when one runs out. Choosing an item opens the recharge gift frame for its ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

class CRechargeGiftNew : UIBasePanel
{
	public UI_RechargeGiftNewUI m_UIInfo;
	private int m_nRecharpeInfoNum; // 获得充值礼包个数
	private bool bLvGift; // 是否是等级礼包

	/// <summary>
	/// Maps each spawned item root to its recharge ID; CalTime walks this to update countdowns.
	/// </summary>
	public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();
	/// <summary>
	/// Maps each item's choose button to its recharge ID, so OnBtnChoose can resolve a click
	/// without walking the hierarchy.
	/// </summary>
	public Dictionary<GameObject, int> m_GetRechargeBtns = new Dictionary<GameObject, int>();
	
	/// <summary>
	/// Recharge ID to stored deadline stamp, filled only by InitRechargeTimes; entries missing here
	/// get no countdown text.
	/// </summary>
	public Dictionary<int, uint> uiRechargeTimeList = new Dictionary<int, uint>();
	/// <summary>
	/// Time.time of the last CalTime run; starting at 0 lets the first Update after a second
	/// trigger it.
	/// </summary>
	private float fTimeTemp; // 时间控制器
	
	private bool bInitScreenAdapt=false;	//是否初始化缩放好的界面
	private Vector3 m_TopTitleVec3;		// 顶部标题的坐标
	
	public CRechargeGiftNew( FrameID id, Enum_PrefabName resName, eUIPrioType impower=eUIPrioType.Prio_Default )
        :base(id, resName, impower)
	{
	}

    public override void Active(System.Object arg)
    {
		bLvGift = false;
		// A null argument means activity mode; any non-null argument must be a boxed bool or the
		// cast throws.
		if (arg != null)
		{
			bLvGift = (bool)arg;
		}
		
        base.Active(arg);
    }
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		ShowUI();
    }
    protected override void InitView()
    {
		base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_RechargeGiftNewUI>();
			//屏幕自适应
		SetScreenAdapt();	
		
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClose;
    }
	
		public override void SetScreenAdapt()
	{
		if(m_UIInfo==null)
			return;
		
		//屏幕自适应操作
        ScreenAdapt cur_ScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!cur_ScreenAdapt.m_bUseFullScreen && cur_ScreenAdapt.m_bUseCameraFov)
            return; //强制固定宽高比的不考虑缩放

        // The original title position is captured once, so repeated adapt calls offset from it
        // instead of stacking: with y 300 and delta 20 the title lands at 320 every time, not 340
        // then 360.
        if (!bInitScreenAdapt) {
            bInitScreenAdapt = true;
            //顶部标题,保存初始状态
			m_TopTitleVec3 = this.m_UIInfo.m_TopTitle.transform.localPosition;
		}

        //allpanel自适应布局
		float posX = m_TopTitleVec3.x;
		float posY = m_TopTitleVec3.y+cur_ScreenAdapt.m_fAdaptDeltaY;
		float posZ = m_TopTitleVec3.z;
		m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(posX, posY, posZ);
	}
    
    public void ClearRechargeInfos()
    {
        // Both maps are cleared together so button lookups never point at destroyed items.
        foreach (GameObject go in m_GetRechargeInfos.Keys)
		{
			UnityEngine.Object.Destroy(go);
		}
        m_GetRechargeInfos.Clear();
        m_GetRechargeBtns.Clear();
    }
    private void OnBtnClose(GameObject go)
    {
        DeActive();
    }
	
	public override void DeActive()
    {
		base.DeActive();
    }
    private void ShowUI()
    {
        // Rebuilding starts from an empty grid and a zero count, so positions restart at the
        // top-left cell.
        ClearRechargeInfos();
		m_nRecharpeInfoNum = 0;
		Dictionary<int, CData_Recharge_Element> dic = CData_Recharge.GetInstance().GetAll();
		if (bLvGift)
		{
			// Level mode keeps only type 6 gifts the player's level reaches, whose stored deadline
			// has not passed and whose bought bit is not set.
			foreach (CData_Recharge_Element elem in dic.Values)
			{
                if (elem.m_Type == 6 && IsLevelOK(elem.m_Level) && !IsOverTime(elem.m_ID) && !IsRechargeLvGiftBuyFlag(elem.m_ID))
                {
                    AddRechargeInfo(elem.m_ID);
                }
			}
		}
		else
		{
			//****** 加载特殊活动的充值*****
			foreach (CData_Recharge_Element elem in dic.Values)
			{
				//首充礼包
                if (elem.m_Type == 5 && CTools.Instance().IsSpecialAct((int)Act_List.Act_FirstRecharge))
				{
					AddRechargeInfo(elem.m_ID);
				}
			}
	
			// A second pass rather than one combined loop keeps every type 5 item ahead of every
			// type 4 item in grid order.
			foreach (CData_Recharge_Element elem in dic.Values)
	        {
	            //成长礼包
                if (elem.m_Type == 4 && CTools.Instance().IsSpecialAct((int)Act_List.Act_GrowthRecharge))
				{
					AddRechargeInfo(elem.m_ID);
				}
	        }
		}
    }

    /// <summary>
    /// 增加一个连续充值礼包项
    /// </summary>
    /// <param name="nSlkID"></param>
    public void AddRechargeInfo(int nSlkID)
    {
        CData_Recharge_Element elem = CData_Recharge.GetInstance().GetValue_ByID(nSlkID);
        if (elem.GetError())
        {
            return;
        }

        // Grid cells are 240 wide and 380 tall, four per row: the sixth item (count 5) goes to x
        // 240, y -380.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeInfo, null);
		var UI_RechargeInfoUI = go.GetComponent<UI_RechargeInfoUI>();
        go.transform.parent = m_UIInfo.m_ItemList.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3((m_nRecharpeInfoNum) % 4 * 240,-(m_nRecharpeInfoNum / 4)*380, 0);
        m_nRecharpeInfoNum++;
		

        //设置图标
        UI_RechargeInfoUI.m_Sprite_Icon.spriteName = elem.m_Icon;
        //设置名字

		UI_RechargeInfoUI.m_Label_name.text = elem.m_Name;
		
		//先关闭标签
		UI_RechargeInfoUI.m_Label_RechargeGift.gameObject.SetActive(false);
        // Every tag is hidden first so each item starts from the same state, whatever the prefab
        // held, before the type branch turns on its own tags.
        UI_RechargeInfoUI.m_Sprite_RechargeGift.gameObject.SetActive(false);
        UI_RechargeInfoUI.m_GameObject_Present.SetActive(false);
        UI_RechargeInfoUI.m_GameObject_MonthCard.SetActive(false);
			UI_RechargeInfoUI.m_GameObject_RechargeGift.gameObject.SetActive(false);
			UI_RechargeInfoUI.m_GameObject_SoldOut.gameObject.SetActive(false);
			UI_RechargeInfoUI.m_Label_TimeLimit.gameObject.SetActive(false);
		if(elem.m_Type == 5)	
		{
			CData_AttributeName_Element elem2 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
			// The reward label gets base plus bonus money for the %d placeholder, for example 60 +
			// 40 = 100.
			UI_RechargeInfoUI.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(elem2.m_Name,"%d",elem.m_BaseMoney + elem.m_Money);
			
			//判断是否特惠只出售一次
            bool show = !CTools.Instance().GetFlagStateForUShort(UnitySystemConf.SystemData.m_usCashFlag, (ulong)CashConst.FIRSTVIPBuy);
            UI_RechargeInfoUI.m_GameObject_RechargeGift.gameObject.SetActive(true);
            // The sold-out overlay shows once the FIRSTVIPBuy bit is set in the cash flag.
            UI_RechargeInfoUI.m_GameObject_SoldOut.gameObject.SetActive(!show);
			
		}
		else if (elem.m_Type == 4)
		{
            UI_RechargeInfoUI.m_GameObject_RechargeGift.gameObject.SetActive(true);
			CData_AttributeName_Element elem2 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
			UI_RechargeInfoUI.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(elem2.m_Name,"%d",elem.m_BaseMoney + elem.m_Money);
		}
        else
        {
            CData_AttributeName_Element elem2 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
			UI_RechargeInfoUI.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(elem2.m_Name,"%d",elem.m_BaseMoney + elem.m_Money);
            UI_RechargeInfoUI.m_GameObject_RechargeGift.gameObject.SetActive(true);
            // Types other than 4 and 5 also show the time-limit label, whose text CalTime fills.
            UI_RechargeInfoUI.m_Label_TimeLimit.gameObject.SetActive(true);
        }	
		go.SetActive(true);
        //增加按钮的关联
        m_GetRechargeBtns.Add(UI_RechargeInfoUI.m_Button_choose, elem.m_ID);
        //辅助按钮可以得到物品信息
        m_GetRechargeInfos.Add(go, elem.m_ID);


        CData_LanguageChange_Element cElem = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
		if(!cElem.GetError())
		{
			UI_RechargeInfoUI.m_Label_CardMoney.text = cElem.m_Money;
			// The current language's money code picks a price field by reflection, e.g. code X
			// reads field m_RMB_X; the value is divided by 100, so 699 shows as 6.99. The unboxing
			// cast needs that field to hold an int.
			string FieldName = "m_RMB_"+cElem.m_Money;
			
			FieldInfo field = elem.GetType().GetField(FieldName);
			if(field != null)
			{
				object money = field.GetValue(elem);
				if(money != null)
				{
					UI_RechargeInfoUI.m_Label_moneynums.text = ((int)money/100.0f).ToString();
				}
			}
			else
			{
				// With no matching field the price falls back to m_RMB divided by 100, labelled
				// USD.
				UI_RechargeInfoUI.m_Label_CardMoney.text = "USD";
				UI_RechargeInfoUI.m_Label_moneynums.text = (elem.m_RMB/100.0f).ToString();
			}
		}

        UIEventListener.Get(UI_RechargeInfoUI.m_Button_choose).onClick = OnBtnChoose;
    }
    public void OnBtnChoose(GameObject go)
    {
		CData_ParameterConfig_Element elem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("IsRecharge");
		// When the IsRecharge parameter is "0", a finish message is shown and no gift frame opens.
		if(!elem.GetError() && elem.m_Value == "0")
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, TextID.Text_RechargeFinish, null);
			return;
		}
		// The clicked object must be a choose button registered by AddRechargeInfo; any other key
		// throws.
		int nSlkID = m_GetRechargeBtns[go];
		CData_Recharge_Element elemData = CData_Recharge.GetInstance().GetValue_ByID(nSlkID);
		if (elemData.GetError())
		{
			return;
		}
		if (elemData.m_Type == 4 || elemData.m_Type == 5 || elemData.m_Type == 6)
		{
			Mgr.UI.Active(FrameID.FRAME_RECHARGEGIFT, nSlkID, true, eUIPrioType.Prio_Default);
		}
    }

    //判断玩家等级
    private bool IsLevelOK(int nNeedLevel)
    {
        return UnitySystemConf.SystemData.m_ucLevel >= nNeedLevel;
    }

    private void CalTime()
    {
        foreach (KeyValuePair<GameObject, int> kv in m_GetRechargeInfos)
        {
            // Empty countdown text means the deadline has passed, so the grid is rebuilt. The loop
            // returns at once because ShowUI clears the dictionary being enumerated, and
            // continuing would throw.
            UI_RechargeInfoUI UI_RechargeInfoUI = kv.Key.GetComponent<UI_RechargeInfoUI>();
            if (UI_RechargeInfoUI != null)
            {
                if (uiRechargeTimeList.ContainsKey(kv.Value))
                {
                    string szTime = CTools.Instance().GetCalTimeText(uiRechargeTimeList[kv.Value], false);
                    UI_RechargeInfoUI.m_Label_TimeLimit.text = szTime;
                    if (string.IsNullOrEmpty(szTime))
                    {
                        ShowUI();
                        return;
                    }
                }
            }
        }
    }
    //是否过期
    public bool IsOverTime(int nID)
    {
        // A missing stored stamp counts as not expired; a stored value that is not a uint makes
        // uint.Parse throw.
        bool bRet = false;
        string szKey = JsonHashIDs.RechargeLvGiftCalTime;
		if(szKey != string.Empty)
		{
			string szValue = PlayerPrefs.GetString(szKey+nID+UnitySystemConf.SystemData.uID);
			if (!string.IsNullOrEmpty(szValue))
			{
				uint i = uint.Parse(szValue);
				// Expired only when the stored stamp is strictly below server time.
				bRet = i < CTools.Instance().GetSeverTime();
			}
		}
        return bRet;
    }
    //获取玩家界面需要显示的充值时间list
    public void InitRechargeTimes()
    {
        uiRechargeTimeList.Clear();
        string szKey = JsonHashIDs.RechargeLvGiftCalTime;
        if (szKey != string.Empty)
        {
            Dictionary<int, CData_Recharge_Element> dic = CData_Recharge.GetInstance().GetAll();
            foreach (CData_Recharge_Element elem in dic.Values)
            {
                string szValue = string.Empty;
                // Only type 6 entries are read; others keep an empty value and are skipped.
                if (elem.m_Type == 6)
                {
                    szValue = PlayerPrefs.GetString(szKey + elem.m_ID + UnitySystemConf.SystemData.uID);
                }
                if (!string.IsNullOrEmpty(szValue))
                    uiRechargeTimeList.Add(elem.m_ID, uint.Parse(szValue));
            }
        }
    }
    //可显示的等级礼包时间取最大值，列表里没有时间则为0
    public uint IsShowLvGift()
    {
        // Returns the latest deadline among showable level gifts using the same filter as ShowUI,
        // or 0 when none has a stamp; it relies on InitRechargeTimes having filled the list first.
        uint result = 0;
        Dictionary<int, CData_Recharge_Element> dic = CData_Recharge.GetInstance().GetAll();
        foreach (CData_Recharge_Element elem in dic.Values)
        {
            if (elem.m_Type == 6 && IsLevelOK(elem.m_Level) && !IsOverTime(elem.m_ID) && !IsRechargeLvGiftBuyFlag(elem.m_ID))
            {
                if (uiRechargeTimeList.ContainsKey(elem.m_ID))
                {
                    uint stamp = uiRechargeTimeList[elem.m_ID];
                    if (stamp > result)
                    {
                        result = stamp;
                    }
                }
            }
        }

        return result;
    }
    //设置时间截
    public void SetAllRechargeTimes()
    {
        Dictionary<int, CData_Recharge_Element> dic = CData_Recharge.GetInstance().GetAll();
        foreach (CData_Recharge_Element elem in dic.Values)
        {
            // Unlike ShowUI, this does not check the bought bit, so it also stamps gifts already
            // bought.
            if (elem.m_Type == 6 && IsLevelOK(elem.m_Level) && !IsOverTime(elem.m_ID))
            {
                SetRechargeTimes(elem.m_ID);
            }
        }
    }

    //设置时间截
    public void SetRechargeTimes(int nID)
    {
        string szKey = JsonHashIDs.RechargeLvGiftCalTime;
        if (szKey != string.Empty)
        {
            string szValue = PlayerPrefs.GetString(szKey + nID+UnitySystemConf.SystemData.uID);
            // The stamp is written only when absent, so the first call fixes the deadline at
            // server time plus 86400 and later calls keep it.
            if (string.IsNullOrEmpty(szValue))
            {
                uint stamp = CTools.Instance().GetSeverTime() + 86400;
                PlayerPrefs.SetString(szKey + nID+UnitySystemConf.SystemData.uID, stamp.ToString());
            }
        }
    }
    //设置玩家已经购买
    public void SetRechargeLvGiftBuyFlag(int nID)
    {
        string jsonKey = JsonHashIDs.RechargeLvGiftBuyFlag;
        if (jsonKey != string.Empty)
        {
            // Writes a PlayerPrefs value under the buy-flag key; IsRechargeLvGiftBuyFlag reads
            // m_uiGoldFlag instead, not this value.
            PlayerPrefs.SetInt(jsonKey + nID+UnitySystemConf.SystemData.uID,1);
        }
    }
    //判断是否已经是否已经被购买过
    public bool IsRechargeLvGiftBuyFlag(int nID)
    {
        // Gift ID n maps to bit n-1 of m_uiGoldFlag: ID 3 tests mask 4.
        return ((UnitySystemConf.SystemData.m_uiGoldFlag & 1<<(nID-1)) != 0);
    }

    public override void Update()
    {
        // The countdown refresh runs at most about once a second, and only in level gift mode.
        if (Time.time - fTimeTemp > 1 && bLvGift)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}
