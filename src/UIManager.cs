/*
 * Keeps one panel object per FrameID, built once by Init, and tracks the open panels in a list
 * ordered by when each was last activated. Active moves a panel to the end of that list and opens
 * it. The list shrinks only through OnDeActive, so loops over it still test each panel's actived
 * flag. Query methods read the registry or that list, CreateView builds a panel's view object
 * under GUIRoot, and Update passes the frame tick to every active open panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI manager behind Mgr.UI: every panel is registered under its FrameID; Active opens it
/// synchronously and the open frames are kept in the order they were opened.
/// </summary>
public class UIManager
{
    /// <summary>
    /// Registry of every panel; nothing in this class removes entries, so a panel stays here
    /// whether it is open, closed or destroyed.
    /// </summary>
    private Dictionary<FrameID, UIBasePanel> m_Panels = new Dictionary<FrameID, UIBasePanel>();
    /// <summary>
    /// Open frames, oldest first; the last item is the one GetCurOpenFrame reports.
    /// </summary>
    private List<UIBasePanel> m_OpenFrames = new List<UIBasePanel>();
    public CommAtlas CommAtlas = new CommAtlas();

    public GUIRoot Root
    {
        get { return GUIRoot.Instance; }
    }

    /// <summary>
    /// A second panel with the same frameID replaces the first without warning, because the indexer
    /// overwrites.
    /// </summary>
    public void Register(UIBasePanel panel)
    {
        m_Panels[panel.frameID] = panel;
    }

    /// <summary>
    /// Registers every panel under its FrameID with the prefab its view is built from.
    /// </summary>
    public void Init()
    {
        // Init must run before any Active call, or Active finds no panel and only logs a warning.
        Register(new UI_CityMainLogic(FrameID.FRAME_CITYMAIN, Enum_PrefabName.UI_CityMain));
        Register(new LoginServer(FrameID.FRAME_LOGINSERVER, Enum_PrefabName.UI_LoginServer));
        Register(new CResourceBar(FrameID.FRAME_RESOURCEBAR, Enum_PrefabName.UI_ResourceBar));
        Register(new CRechargeVip(FrameID.FRAME_RECHARGEVIP, Enum_PrefabName.UI_RechargeVip));
        Register(new CRechargeGiftNew(FrameID.UI_RechargeGiftNew, Enum_PrefabName.UI_RechargeGiftNew));
        Register(new UIOpenGift(FrameID.FRAME_OPENGIFT, Enum_PrefabName.UI_OpenGift));
        Register(new CPlayerInfo(FrameID.FRAME_PLAYERINFO, Enum_PrefabName.UI_PVPPlayerInt));
        Register(new CSelGun(FrameID.FRAME_SELGUN, Enum_PrefabName.UI_SelGun));
        Register(new CReconnection(FrameID.FRAME_RECONNECTION, Enum_PrefabName.UI_ReLoading));
        Register(new UIReadMe(FrameID.FRAME_README, Enum_PrefabName.UI_Readme));
        Register(new UILearnSkill(FrameID.FRAME_LEARNSKILL, Enum_PrefabName.UI_LearnSkill));
        Register(new CSystemTip(FrameID.FRAME_SYSTEMTIP, Enum_PrefabName.UI_SystemTip));
        Register(new AchievementFrame(FrameID.ACHIEVEMENT_FRAME, Enum_PrefabName.UI_Achievement));
        Register(new CAnduyaBox(FrameID.FRAME_ANDUYABOX, Enum_PrefabName.UI_AnduyaBox));
        Register(new CBusAcDayRecharge(FrameID.FRAME_BUSACDAYRECHARGE, Enum_PrefabName.UI_BusAcDayRecharge));
        Register(new CBusAchievement(FrameID.FRAME_BUSACHIEVEMENT, Enum_PrefabName.UI_BusAchievement));
        Register(new CBusExchangeShop(FrameID.FRAME_BUSEXCHANGESHOP, Enum_PrefabName.UI_BusExchangeShop));
        Register(new CBusAct(FrameID.FRAME_BUSINESSACT, Enum_PrefabName.UI_BusAct));
        Register(new ChatAct(FrameID.FRAME_CHATACT, Enum_PrefabName.UI_ChatAct));
        Register(new CreatePlayerChat(FrameID.FRAME_CREATEPLAERCHAT, Enum_PrefabName.UI_CreatePlayerChat));
        Register(new CNoManLand(FrameID.FRAME_ECTYPENOMANLAND, Enum_PrefabName.UI_NoManLand));
        Register(new CFestivalActivity(FrameID.FRAME_FESTIVALACTIVITY, Enum_PrefabName.UI_FestivalActivity));
        Register(new CTutorialFocus(FrameID.FRAME_FOCUSUI, Enum_PrefabName.UI_TutorialFocus));
        Register(new CGetHero(FrameID.FRAME_GETHERO, Enum_PrefabName.UI_GetHero));
        Register(new CHallFame(FrameID.FRAME_HALLFAME, Enum_PrefabName.UI_HallFame));
        Register(new UIHardChallengeReward(FrameID.FRAME_HARDCHALLENGEREWARD, Enum_PrefabName.UI_HardChallengeReward));
        Register(new CMsgCDWindow(FrameID.FRAME_MSGCDWINDOW, Enum_PrefabName.UI_MsgCDWindow));
        Register(new CNewServerActivity(FrameID.FRAME_NEWSERVERACTIVITY, Enum_PrefabName.UI_NewServerActivity));
        Register(new CPackageView(FrameID.FRAME_PACKAGEVIEW, Enum_PrefabName.UI_PackageView));
        Register(new UI_Poster(FrameID.FRAME_POSTER, Enum_PrefabName.UI_Poster));
        Register(new CPVPEnter(FrameID.FRAME_PVPENTER, Enum_PrefabName.UI_PVPEnter));
        Register(new OpenRoleFrame(FrameID.FRAME_ROlEFRAME, Enum_PrefabName.UI_RoleFrame));
        Register(new CSelHeroMorePvP(FrameID.FRAME_SELHEROMOREPVP, Enum_PrefabName.UI_SelHeroMorePvP));
        Register(new CSevenDayAct(FrameID.FRAME_SEVENDAYACT, Enum_PrefabName.UI_SevenDayAct));
        Register(new UIShop(FrameID.FRAME_SHOPMGR, Enum_PrefabName.UI_Shop));
        Register(new SpringHunting(FrameID.FRAME_SPRINGHUNTING, Enum_PrefabName.UI_SpringHunting));
        Register(new UIEmailPanel(FrameID.FRAME_SYSMAIL, Enum_PrefabName.UI_Email));
        Register(new CUnion(FrameID.FRAME_UNION, Enum_PrefabName.UI_Union));
        Register(new CUnionPvpFinalEditTeam(FrameID.FRAME_UNIONPVPFINALEDITTEAM, Enum_PrefabName.UI_UnionPvpFinalEditTeam));
        Register(new UnionShop(FrameID.FRAME_UNIONSHOP, Enum_PrefabName.UI_UnionShop));
        Register(new CUnionPVP(FrameID.FRAME_UNITIONPVP, Enum_PrefabName.UI_UnionPVP));
        Register(new CVortex(FrameID.FRAME_VORTEX, Enum_PrefabName.UI_Vortex));
        Register(new WarActDarkHunting(FrameID.FRAME_WARACTDARKHUNTING, Enum_PrefabName.UI_WarActDarkHunting));
        Register(new WarEnter(FrameID.FRAME_WARENTER, Enum_PrefabName.UI_WarEnter));
        Register(new GrowFund(FrameID.FRFRAME_GROWFUND, Enum_PrefabName.UI_GrowFund));
        Register(new MapFrame(FrameID.MAP_FRAME, Enum_PrefabName.MapFrame));
        Register(new SelHeroFrame(FrameID.SELHERO_FRAME, Enum_PrefabName.UI_SelHero));
        Register(new TaskFrame(FrameID.TASK_FRAME, Enum_PrefabName.UI_Task));
        Register(new ShowSell(FrameID.FRAME_SHOWSELL, Enum_PrefabName.UI_ShowSell));
    }

    public void Active(FrameID id, object arg = null, bool bTop = true, eUIPrioType prio = eUIPrioType.Prio_Default)
    {
        UIBasePanel panel;
        if (!m_Panels.TryGetValue(id, out panel))
        {
            Debug.LogWarning("UI: no panel registered for " + id);
            return;
        }
        // Removing before adding keeps each panel in the list at most once and puts a reopened one
        // on top: with A and B open, activating A again gives B, A.
        m_OpenFrames.Remove(panel);
        m_OpenFrames.Add(panel);
        panel.Open(arg);
    }

    public void Active<T>(FrameID id, T arg, bool bTop, eUIPrioType prio)
    {
        // Boxes a value-type argument so the panel receives it as object.
        Active(id, (object)arg, bTop, prio);
    }

    public void DeActive(FrameID id)
    {
        UIBasePanel panel;
        // An unregistered or already closed frame is left alone.
        if (m_Panels.TryGetValue(id, out panel) && panel.actived)
        {
            panel.DeActive();
        }
    }

    /// <summary>
    /// Closes every open frame but the ones given.
    /// </summary>
    public void DeActiveAll(FrameID[] keep)
    {
        // ToArray copies the list because a panel's DeActive may lead to OnDeActive removing it,
        // and changing a List during foreach throws. If keep is null, Array.IndexOf throws; an
        // empty array closes every active frame.
        foreach (UIBasePanel panel in m_OpenFrames.ToArray())
        {
            if (System.Array.IndexOf(keep, panel.frameID) < 0 && panel.actived)
            {
                panel.DeActive();
            }
        }
    }

    public void OnDeActive(UIBasePanel panel)
    {
        // This is the only way a panel leaves m_OpenFrames; removing a panel that is not listed
        // does nothing.
        m_OpenFrames.Remove(panel);
    }

    public void Destory(FrameID id)
    {
        UIBasePanel panel;
        if (m_Panels.TryGetValue(id, out panel))
        {
            // The panel stays registered and, if listed, stays in m_OpenFrames; this method
            // removes it from neither.
            panel.Destory();
        }
    }

    public T GetPanel<T>(FrameID id) where T : UIBasePanel
    {
        UIBasePanel panel;
        // TryGetValue leaves panel null for an unknown id, and the as cast gives null when the
        // panel is not a T, so callers must check for null.
        m_Panels.TryGetValue(id, out panel);
        return panel as T;
    }

    public UIBasePanel GetFrame(FrameID id)
    {
        return GetPanel<UIBasePanel>(id);
    }

    public bool Actived(FrameID id)
    {
        UIBasePanel panel = GetFrame(id);
        return panel != null && panel.actived;
    }

    /// <summary>
    /// The frame opened last of those still open, or -1 when none is.
    /// </summary>
    public FrameID GetCurOpenFrame()
    {
        // Reads the last list entry without checking actived, so it relies on OnDeActive having
        // removed closed frames.
        return m_OpenFrames.Count == 0 ? (FrameID)(-1) : m_OpenFrames[m_OpenFrames.Count - 1].frameID;
    }

    public IFrame GetActiveFrame(FrameID id)
    {
        UIBasePanel panel = GetFrame(id);
        // A registered but closed frame gives null, just as an unknown id does.
        return panel != null && panel.actived ? panel : null;
    }

    /// <summary>
    /// The open frame whose view object has this name.
    /// </summary>
    public IFrame GetOpenFrame(string name)
    {
        // Searches in opening order and returns the first match, skipping frames without a view
        // object; if nothing matches, the result is null. Because CreateView names views after
        // their prefab, "UI_Shop" finds the shop frame.
        return m_OpenFrames.Find(p => p.frameObj != null && p.frameObj.name == name);
    }

    /// <summary>
    /// Whether an open frame is one the back key can close (a frame kept in the history).
    /// </summary>
    public bool IsHasFrameBack()
    {
        // An empty list gives false.
        return m_OpenFrames.Exists(p => p.bHistory);
    }

    /// <summary>
    /// Builds a frame's view under the UI root from its prefab; a frame without one is an empty
    /// object named after it.
    /// </summary>
    public GameObject CreateView(Enum_PrefabName resName)
    {
        string name = resName.ToString();
        // Loads from a Resources folder under UI, e.g. Enum_PrefabName.UI_Shop loads UI/UI_Shop;
        // if no prefab exists, Load returns null.
        GameObject prefab = Resources.Load("UI/" + name) as GameObject;
        // Object here is UnityEngine.Object, since System is not imported in this file.
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        // Renaming drops the (Clone) suffix that Instantiate adds, so the name matches the prefab
        // and GetOpenFrame can find the frame by it.
        go.name = name;
        // Assigning transform.parent keeps the new object's world position, rotation and scale.
        go.transform.parent = Root.transform;
        return go;
    }

    public void Update()
    {
        // Iterates over a copy so that a panel which opens or closes frames during its Update does
        // not break the loop.
        foreach (UIBasePanel panel in m_OpenFrames.ToArray())
        {
            if (panel.actived)
            {
                panel.Update();
            }
        }
    }
}
