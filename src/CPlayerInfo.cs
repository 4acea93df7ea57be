/*
 * Fills a popup with another player's profile: name, level, grade, command level, rank, union,
 * power, portrait, heroes and pet. ActiveComplete calls Creat, which binds the panel's UI
 * component and its close and chat buttons. Creat must run before InitData, because InitData
 * stores the rank and summary data and calls ShowUI, which uses that component. ShowUI fills the
 * labels and calls AddPlayerIocnUI, which rebuilds the portrait and calls AddHeroDefList_Simple
 * once per hero. DeActive destroys the spawned hero heads.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility;
class CPlayerInfo : UIBasePanel
{
	/// <summary>
	/// Set by every constructor call, so it points at the most recently built panel; Instance
	/// builds one only while it is null.
	/// </summary>
	public static CPlayerInfo playerInfo;

    /// <summary>
    /// Overwritten each time AddPlayerIocnUI builds a new portrait object.
    /// </summary>
    private static UI_PlayerIconUI m_uiPlayerIconInfo;
    public List<GameObject> m_HeroHead = new List<GameObject>();
    /// <summary>
    /// Slot index for the next hero head; it sets the head's x offset and is reset to 0 before each
    /// rebuild.
    /// </summary>
    int m_nHeroHeadNum = 0;

    public int m_nRank;

    GameObject HeroHead;
    GameObject PlayerIocnInfo;

    UI_PvPPlayerIntUI m_GetPVPPlayerInfo;
    public GameObject mUI_GetPVPPlayer;
	
    public PoolHeroDataDB m_PlayerInfo = new PoolHeroDataDB();
    public PoolHeroDataDB_Simple m_PlayerInfo_Simple = new PoolHeroDataDB_Simple();

    public bool m_bbRankList = true;

    /// <summary>
    /// Picks the power source in ShowUI: when true, the stored power value; otherwise total ability
    /// computed from m_PlayerInfo.
    /// </summary>
    private bool bIsPlayerInfo_Simple = true;

    public CPlayerInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):
        base(id, resName, impower)
	{ 
		playerInfo = this;        
	}
	
    public override void Active (object arg)
    {
        base.Active(arg);       
    }

    protected override void ActiveComplete()
    {
        // Creat binds m_GetPVPPlayerInfo, which ShowUI and AddPlayerIocnUI dereference.
        Creat();
        base.ActiveComplete();
    }

	public static CPlayerInfo Instance()
	{
		if (playerInfo == null)
		{
            playerInfo = new CPlayerInfo(FrameID.FRAME_PLAYERINFO, Enum_PrefabName.UI_PVPPlayerInt);
		}
		return playerInfo;
	}

    /// <summary>
    /// Call only after the panel is created; before that m_GetPVPPlayerInfo is null and ShowUI
    /// throws.
    /// </summary>
    public void InitData(int nRank, PoolHeroDataDB_Simple PlayerInfo_Simple, bool bRankList = true)
    {
        m_nRank = nRank;
        m_PlayerInfo_Simple = PlayerInfo_Simple;
        m_bbRankList = bRankList; 
        ShowUI();
    }

    public void Creat()
    {
        // Binding happens only while BeCreate is false.
        if (!BeCreate)
        {
            mUI_GetPVPPlayer = FrameObj;
            m_GetPVPPlayerInfo = mUI_GetPVPPlayer.GetComponent<UI_PvPPlayerIntUI>();

            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Close).onClick = Close;
            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Chat).onClick = OnChatButtonClicked;
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        // Removes the heads spawned by AddHeroDefList_Simple so the next show starts empty; the
        // portrait object is not in this list and is destroyed at the start of the next
        // AddPlayerIocnUI.
        foreach (GameObject i in m_HeroHead)
        {
            UnityEngine.Object.Destroy(i);
        }
        m_HeroHead.Clear();
    }

    public void OnChatButtonClicked(GameObject go)
    {
        // An account ID of 0 leaves no one to whisper to, so the click does nothing.
        if (m_PlayerInfo_Simple.m_uiAccountID == 0)
            return;

        CreatePlayerChat chat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (chat != null)
        {
            // Opens the chat panel in private mode first, then addresses it to this player with
            // the ID cast to uint.
            Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.PrivateChat, true, eUIPrioType.Prio_Default);
            chat.WisperToArmyMember(m_PlayerInfo_Simple.m_szSrcName,(uint)m_PlayerInfo_Simple.m_uiAccountID);
        }
    }

    public void ShowUI()
    {
        // Resets the pet slot and backgrounds; AddPlayerIocnUI re-enables the pet slot only when a
        // pet entry is found.
        m_GetPVPPlayerInfo.m_TeamSummon1.SetActive(false);

        m_GetPVPPlayerInfo.m_GameObject_bg1.SetActive(true);
        m_GetPVPPlayerInfo.m_GameObject_bg2.SetActive(false);
        m_GetPVPPlayerInfo.m_GameObject_bg3.SetActive(false);

        AddPlayerIocnUI();
        m_GetPVPPlayerInfo.m_Label_PlayerName.text = m_PlayerInfo_Simple.m_szSrcName;
        m_GetPVPPlayerInfo.m_Label_PlayerLevel.text = m_PlayerInfo_Simple.m_ucLevel.ToString();
        m_GetPVPPlayerInfo.m_Label_PlayerDan.text = m_PlayerInfo_Simple.m_ucGrade.ToString();
        m_GetPVPPlayerInfo.m_Label_PlayerLord.text = m_PlayerInfo_Simple.m_ucCommandLv.ToString();
        m_GetPVPPlayerInfo.m_Label_PlayerNum.text = m_nRank.ToString();

        // The union label stays hidden unless the name is non-null, the "UnionName" text exists
        // and the name is non-empty; the length test uses the untrimmed name.
        m_GetPVPPlayerInfo.m_Label_Union.gameObject.SetActive(false);
        string GroupName = m_PlayerInfo_Simple.m_strGroupName;
        if (GroupName != null)
        {
            CData_AttributeName_Element UnionNameEle = DataHelper.GetValue_ByIndex_AttributeName("UnionName");
            if(!UnionNameEle.GetError())
            {
                m_GetPVPPlayerInfo.m_Label_Union.text = SystemTextManager.ModifyString(UnionNameEle.m_Name, "%d", CTools.Instance().GetStrTextTrim(GroupName));
                m_GetPVPPlayerInfo.m_Label_Union.gameObject.SetActive(GroupName.Length > 0);
            }
        }

        // If no lord entry matches the command level, the sprite keeps its previous name.
        CData_Lords_Element CData_Lords_Element1 = CData_Lords.GetInstance().GetValue_ByLordLv(m_PlayerInfo_Simple.m_ucCommandLv);
        if (!CData_Lords_Element1.GetError())
        {
            m_GetPVPPlayerInfo.m_Sprite_PlayerLord.spriteName = CData_Lords_Element1.m_LordNamePic;
        }

        int nHeroAbility = 0;
        if (bIsPlayerInfo_Simple)
        {
            nHeroAbility = (int)m_PlayerInfo_Simple.m_uiPower;
        }
        else
        {
            OtherHeroProperty OtherHeroProperty1 = new OtherHeroProperty();
            OtherHeroProperty1.Init(m_PlayerInfo);
            nHeroAbility = OtherHeroProperty1.TotalAbility();
        }
        m_GetPVPPlayerInfo.m_Label_PlayerFight1.text = nHeroAbility.ToString();
    }

    public void AddPlayerIocnUI()
    {
        // Drops the portrait from the previous show before making a new one.
        UnityEngine.Object.Destroy(PlayerIocnInfo);
        PlayerIocnInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        m_uiPlayerIconInfo = PlayerIocnInfo.GetComponent<UI_PlayerIconUI>();
        // Parents the portrait under the icon anchor with unit scale and zero offset, so it sits
        // at the anchor.
        PlayerIocnInfo.transform.parent = m_GetPVPPlayerInfo.m_PlayerIcon.transform;
        PlayerIocnInfo.transform.localScale = Vector3.one;
        PlayerIocnInfo.transform.localPosition = new Vector3(0, 0, 0);
        PlayerIocnInfo.SetActive(true);

        int nHeadId = m_PlayerInfo_Simple.m_ucHeadID;
        int nFrameID = m_PlayerInfo_Simple.m_ucFrameID;
        int nLevel = m_PlayerInfo_Simple.m_ucLevel;
        // 玩家头像
        StaticMethod.SetPlayHeadPic(m_uiPlayerIconInfo.m_Sprite_PlayerHead, nHeadId);
        // 玩家头像框
        m_uiPlayerIconInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nFrameID).m_HeadIcon;
        m_uiPlayerIconInfo.m_Label_LvNum.text = nLevel.ToString();
        // VIP等级
        m_uiPlayerIconInfo.m_Sprite_Vip.gameObject.SetActive(m_PlayerInfo_Simple.m_ucVIPLv > 0 && !InitServerConfig.bIosReview);

        // Restarts head placement at slot 0 for this rebuild.
        m_nHeroHeadNum = 0;

        // 武将头像 排序
        Dictionary<int, HeroInfo_Simple> tmpDic = new Dictionary<int, HeroInfo_Simple>();
        // Heroes missing from the hero table are skipped; two heroes with the same m_Sort make
        // Dictionary.Add throw.
        foreach (var kvPar1 in m_PlayerInfo_Simple.m_heroInfos)
        {
            var hero = CData_Hero.GetInstance().GetValue_ByID(kvPar1.Key);
            if (!hero.GetError())
            {
                tmpDic.Add(hero.m_Sort, kvPar1.Value);
            }
        }
        var tmpList = new List<KeyValuePair<int, HeroInfo_Simple>>(tmpDic);
        // Sorts by m_Sort, highest first: sorts 3, 7, 5 display as 7, 5, 3.
        tmpList.Sort(delegate(KeyValuePair<int, HeroInfo_Simple> s1, KeyValuePair<int, HeroInfo_Simple> s2)
        {
            return s2.Key.CompareTo(s1.Key);
        });

        foreach (var kvPar in tmpList)
        {    
            AddHeroDefList_Simple(kvPar.Value, nHeadId);
        }

        // 宠兽图标
        if (m_PlayerInfo_Simple.m_ucPetID != 0)
        {
            CData_Pet_Element Pet_Element = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(m_PlayerInfo_Simple.m_ucPetID, m_PlayerInfo_Simple.m_ucPetLv);
            if (!Pet_Element.GetError())
            {
                m_GetPVPPlayerInfo.m_TeamSummon1.SetActive(true);
                m_GetPVPPlayerInfo.m_Sprite_SummonIcon1.spriteName = Pet_Element.m_PetHeadPic;
                m_GetPVPPlayerInfo.m_Label_SummonLvNum1.text = m_PlayerInfo_Simple.m_ucPetLv.ToString();
            }
        }        
    }

    public void AddHeroDefList_Simple(HeroInfo_Simple HeroInfo, int nMainHeroHeadID)
    {
        float fScale = 0.8f;
        // Heads are spaced 110 units scaled by 0.8, so 88 apart; the third head (slot 2) sits at x
        // = 176.
        float fOffsetX = 110 * fScale;
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        HeroHead.transform.parent = m_GetPVPPlayerInfo.m_TeamGroup1.transform;
        HeroHead.transform.localPosition = new Vector3(fOffsetX * m_nHeroHeadNum, 0, 0);
        HeroHead.transform.localScale = new Vector3(fScale, fScale, fScale);
        HeroHead.SetActive(true);

        m_HeroHead.Add(HeroHead);
        m_nHeroHeadNum++;

        // Only hero IDs 1 and 2 receive the player's portrait head ID; every other hero passes 0.
        bool bMainHero = HeroInfo.m_heroID == 1 || 2 == HeroInfo.m_heroID;
        UIherohead scriptHerohead = HeroHead.AddComponent<UIherohead>();
        scriptHerohead.SetHeroHeadEx_Simple(HeroInfo, bMainHero ? nMainHeroHeadID : 0);      
        StaticMethod.PressHeroIcon(HeroHead, HeroInfo.m_heroID);         
    }

    public void Close(GameObject go)
    {
        // Delegates to DeActive, which also destroys the spawned hero heads.
        DeActive();
    }
}
