/*
 * Routes server messages to handlers. Start fills a map from message id to handler. Each frame,
 * Update runs the socket's main-thread calls, opens the reconnection frame when asked, then drains
 * the receive queue through that map. Login runs as a chain of replies: a verified token stores
 * the dialog id and sends hello, and the hello reply fills SystemData and SystemGlobal before the
 * main city loads. The sign kept by RecvNotifySign is sent back by SendSignMsg, and RecvVerifySign
 * reports its success to the reconnection panel.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// The network part of GameAllEx: the handlers bound to message ids, the dispatch of received
/// messages on the main thread, and the login replies.
/// </summary>
public partial class GameAllEx
{
    /// <summary>
    /// Filled by the Instance getter on first use.
    /// </summary>
    private static GameAllEx s_Instance;

    /// <summary>
    /// Ids of the requests that open the message cooldown window while they are sent.
    /// </summary>
    public Dictionary<int, int> MsgIDMap = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by plain int, so ids from MessageKind, MsgID, RequestCommandCode and eMsgOperateType
    /// share one key space; two equal values would map to the same handler, the later one
    /// registered.
    /// </summary>
    private Dictionary<int, OnMsgRetCallback> m_MsgHandlers = new Dictionary<int, OnMsgRetCallback>();

    public static GameAllEx Instance
    {
        get
        {
            // A null result leaves the cache empty, so the next call searches the scene again.
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<GameAllEx>();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Unity runs Start before the first Update, so the queue is only drained once this map is
    /// full.
    /// </summary>
    void Start()
    {
        m_MsgHandlers[(int)MessageKind.CS_MSGID_ResponseVerifyToken] = RecvVerifyToken;
        m_MsgHandlers[(int)MessageKind.CS_MSGID_NotifySign] = RecvNotifySign;
        m_MsgHandlers[(int)MessageKind.CS_MSGID_ResponseHello] = RecvHello;
        m_MsgHandlers[(int)MessageKind.CS_MSGID_NotifyChestItem] = RecvNotifyChestItem;
        m_MsgHandlers[(int)MsgID.S2CNotifyTurnCard] = NotifyTurnCard;
        // The replies of AppImpl's requests come back under the request's id and go to ClientImpl.
        m_MsgHandlers[(int)RequestCommandCode.REQ_BATTLE_BEGIN] = p => Mgr.RPC.Client.BattleBegin((BattleBeginWrap)PackUtil.Unpack(typeof(BattleBeginWrap), p));
        m_MsgHandlers[(int)RequestCommandCode.REQ_BATTLE_OVER] = p => Mgr.RPC.Client.BattleOver((BattleOverWrap)PackUtil.Unpack(typeof(BattleOverWrap), p));
        // These two replies are read as raw fields rather than wrappers: a byte then a uint for
        // star awards, two bytes for achieve awards.
        m_MsgHandlers[(int)RequestCommandCode.REQ_STAR_AWARD] = p => Mgr.RPC.Client.StarAwardAddOrUpdate(p.GetByte(), p.GetUInt());
        m_MsgHandlers[(int)RequestCommandCode.REQ_ACHIEVE_AWARD] = p => Mgr.RPC.Client.AchieveAwardAddOrUpdate(p.GetByte(), p.GetByte());
        m_MsgHandlers[(int)RequestCommandCode.REQ_OPENDROPITEM] = p => Mgr.RPC.Client.OpenDrapItemAddOrUpdate((OpenDropItemWrap)PackUtil.Unpack(typeof(OpenDropItemWrap), p));
        m_MsgHandlers[(int)MsgID.S2CNotifyAcceptTask] = p => Mgr.RPC.Client.AcceptTaskAddOrUpdate((AcceptTaskWrap)PackUtil.Unpack(typeof(AcceptTaskWrap), p));
        m_MsgHandlers[(int)RequestCommandCode.REQ_COMPLETE_TASK] = p => Mgr.RPC.Client.ComleteTaskAddOrUpdate(p.GetByte(), p.GetInt());
        m_MsgHandlers[(int)RequestCommandCode.REQ_ACTIVITY] = p => Mgr.RPC.Client.ActivityAddOrUpdate((ActivityWrap)PackUtil.Unpack(typeof(ActivityWrap), p));
        m_MsgHandlers[(int)RequestCommandCode.REQ_BOSS_TOWER_AWARD] = p => Mgr.RPC.Client.ReceiveBossTowerAwardUpdate((BossTowerAwardWrap)PackUtil.Unpack(typeof(BossTowerAwardWrap), p));
        m_MsgHandlers[(int)MsgID.S2CNotifyUnlockBossTower] = p => Mgr.RPC.Client.UnlockBossTowerUpdate((UnlockBossTowerWrap)PackUtil.Unpack(typeof(UnlockBossTowerWrap), p));
        m_MsgHandlers[(int)RequestCommandCode.REQ_RESET_BOSS_TOWER] = p => Mgr.RPC.Client.ResetBossTowerUpdate((ResetBossTowerWrap)PackUtil.Unpack(typeof(ResetBossTowerWrap), p));
        m_MsgHandlers[(int)RequestCommandCode.REQ_SWEEP] = p => Mgr.RPC.Client.RetSweep((SweepWrap)PackUtil.Unpack(typeof(SweepWrap), p));
        // The reply body is ignored.
        m_MsgHandlers[(int)RequestCommandCode.REQ_BUY_RES_ECTYPE_COUNT] = p => Mgr.RPC.Client.BuyResEctypeCount();
        m_MsgHandlers[(int)MessageKind.CS_MSGID_ResponseVerifySign] = RecvVerifySign;
        m_MsgHandlers[(int)eMsgOperateType.eMsgOperateType_SC_GetOrderNo] = RecvGetOrder;
        m_MsgHandlers[(int)eMsgOperateType.eMsgOperateType_Bus_Node] = RecvActivity;
    }

    void Update()
    {
        // Escape is checked before the socket, so Back still works with no connection.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CTools.Instance().Back();
        }
        // With no socket, nothing is dispatched and a pending reconnection request waits until one
        // exists.
        if (mjfSorket == null)
        {
            return;
        }
        mjfSorket.RunMainThreadCalls();
        if (m_bStartReconnect)
        {
            // The flag is cleared before the frame opens, so each request opens it once and not on
            // every frame.
            m_bStartReconnect = false;
            Mgr.UI.Active(FrameID.FRAME_RECONNECTION);
        }
        ReturnMsg msg;
        // Every queued message is handled in this frame, in arrival order, until Pop returns null.
        while ((msg = mjfSorket.m_RecvQueue.Pop()) != null)
        {
            OnMsgRetCallback handler;
            if (m_MsgHandlers.TryGetValue(msg.messageid, out handler))
            {
                // Each handler gets a new Packet over the message bytes, read from position zero.
                handler(new Packet(msg.bt));
            }
            else
            {
                // Messages with unknown ids are logged and dropped.
                Debug.LogWarning("no handler for msg " + msg.messageid);
            }
            msg.Dispose();
        }
    }

    public void SendSignMsg()
    {
        // The sign goes back in the fixed 33-byte form that CSMsgNotifySign reads.
        CSMsgRequestVerifySign request = new CSMsgRequestVerifySign();
        request.m_szSign = new byte[33];
        // The UTF-8 bytes are written from index zero, and the rest of the new array stays zero.
        Encoding.UTF8.GetBytes(m_szSign, 0, m_szSign.Length, request.m_szSign, 0);
        AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestVerifySign, request);
    }

    public void GotoLoginScene()
    {
        if (mjfSorket != null)
        {
            mjfSorket.Closed();
        }
        // Login state is reset here, and RecvVerifyToken sets the dialog id again at the next
        // login.
        SystemData.isLogin = false;
        SystemData.shDialogID = -1;
        Mgr.UI.DeActiveAll(new FrameID[0]);
        // The login server frame opens only once the scene has loaded, through OnLoginSceneLoaded.
        UISceneLoading.Instance.StartLoadScene(SceneType.none, true, OnLoginSceneLoaded);
    }

    void OnLoginSceneLoaded(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER);
    }

    void RecvVerifyToken(Packet stPacket)
    {
        CCSMsgResponseVerifyToken msg = (CCSMsgResponseVerifyToken)PackUtil.Unpack(typeof(CCSMsgResponseVerifyToken), stPacket);
        // Any nonzero result refuses the login: SystemData is left untouched and hello is not
        // sent.
        if (msg.m_usResultID != 0)
        {
            Debug.LogWarning("login refused: " + msg.m_usResultID);
            StartLoginFiled();
            return;
        }
        SystemData.shDialogID = msg.m_shDialogID;
        // Hello is sent only after the dialog id is stored; its reply arrives at RecvHello.
        SendHello();
    }

    void RecvVerifySign(Packet stPacket)
    {
        CSMsgResponseVerifySign msg = (CSMsgResponseVerifySign)PackUtil.Unpack(typeof(CSMsgResponseVerifySign), stPacket);
        // Other results are ignored, and the reconnection panel is left as it is.
        if (msg.m_usResultID == (ushort)CSMsgResponseVerifySign.RetType.eCR_Success)
        {
            Mgr.UI.GetPanel<CReconnection>(FrameID.FRAME_RECONNECTION).ReconnectionOK();
        }
    }

    void RecvNotifySign(Packet stPacket)
    {
        CSMsgNotifySign msg = (CSMsgNotifySign)PackUtil.Unpack(typeof(CSMsgNotifySign), stPacket);
        // Kept for SendSignMsg, whose success RecvVerifySign reports to the reconnection panel.
        m_szSign = msg.m_szSign;
        m_uiTimeOut = msg.m_uiTimeOut;
        m_uiValidTime = msg.m_uiValidTime;
    }

    void RecvHello(Packet stPacket)
    {
        CSMsgResponseHello msg = (CSMsgResponseHello)PackUtil.Unpack(typeof(CSMsgResponseHello), stPacket);
        // Server time is kept as its value at startup; CTools.GetSeverTime adds the time since.
        SystemData.m_uiGameStartSeverTime = msg.m_uiServerTime - (uint)Time.realtimeSinceStartup;
        SystemData.uID = msg.m_uiAccountID;
        SystemData.m_strName = msg.m_strName;
        SystemData.m_ucLevel = msg.m_ucLevel;
        SystemData.m_ucCommandLv = msg.m_ucCommandLv;
        SystemData.m_uiCommandExp = msg.m_uiCommandExp;
        SystemData.m_ucVipLv = msg.m_ucVipLv;
        SystemData.m_ucVipExp = msg.m_ucVipExp;
        SystemData.m_uiGold = msg.m_uiGold;
        SystemData.m_uiDamond = msg.m_uiDamond;
        SystemData.m_ucFatigue = msg.m_ucFatigue;
        SystemData.m_ucHeadID = msg.m_ucHeadID;
        SystemData.m_ucFrameID = msg.m_ucFrameID;
        SystemData.m_ucRookieStep = msg.m_ucRookieStep;
        SystemData.m_uiCreateTime = msg.m_uiCreateTime;
        SystemData.m_uiOpenServerTime = msg.m_uiOpenServerTime;
        SystemData.m_iCreateDayNum = msg.m_iCreateDayNum;
        SystemGlobal.m_activity = msg.m_activity.m_activity;
        SystemGlobal.bHasGetActivityPack = true;
        // Cleared first, so a second hello replaces the heroes instead of merging them; a repeated
        // hero id keeps the last entry.
        SystemData.m_heroInfos.Clear();
        foreach (SystemData.HeroInfo hero in msg.m_heroInfos)
        {
            SystemData.m_heroInfos[hero.m_heroID] = hero;
        }
        // Only the presence of a union is known here: a union gives an empty UnionInfo, and no
        // union gives null.
        SystemData.m_UnionInfo = msg.m_bHasUnion ? new SystemData.UnionInfo() : null;
        // The shop list is rebuilt from ids alone; other ActShopInfo fields start at their
        // defaults.
        SystemData.m_ActShopListInfo.Clear();
        foreach (byte id in msg.m_ActShopIDs)
        {
            SystemData.m_ActShopListInfo.Add(new SystemData.ActShopInfo { m_ucShopID = id });
        }
        SystemData.m_PVPInfo.ucRestNum = msg.m_ucPVPRestNum;
        SystemData.m_ucPVPCount = msg.m_ucPVPCount;
        SystemData.m_ucGetRewardRecord = msg.m_ucGetRewardRecord;
        SystemData.m_ucNowOrdinaryMapID = msg.m_ucNowOrdinaryMapID;
        SystemData.m_ucNowOrdinaryEctypeIndex = msg.m_ucNowOrdinaryEctypeIndex;
        SystemData.m_ucNowEliteMapID = msg.m_ucNowEliteMapID;

        // The login server is closed only after all role data is stored.
        LoginServer.Instance().Close();
        UISceneLoading.Instance.StartLoadScene(SceneType.mainCity, true, OnMainCitySceneLoaded);
    }

    void OnMainCitySceneLoaded(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_CITYMAIN);
        // The guide starts after the city main frame is active.
        UI_CityMainLogic.Instance().GuideStart();
    }

    // The order reply: the order number, then the request it answers; the SDK takes the payment.
    void RecvGetOrder(Packet stPacket)
    {
        // GetULong moves the position eight bytes, so the request is read from the bytes that
        // follow.
        ulong order = stPacket.GetULong();
        CSMsgRequestGetOrder request = (CSMsgRequestGetOrder)PackUtil.Unpack(typeof(CSMsgRequestGetOrder), stPacket);
        // The product id comes from the recharge table row for the request's type; the cash value
        // is passed on as received.
        SdkConector.SdkPay(order, CData_Recharge.GetInstance().GetValue_ByID(request.m_usType).m_productId, request.m_usCash);
    }

    // A VIP pack bought: its flag is set and its price spent, and the screens that show them refresh.
    void RecvActivity(Packet stPacket)
    {
        S2CMsgActivity msg = (S2CMsgActivity)PackUtil.Unpack(typeof(S2CMsgActivity), stPacket);
        // Any other type, or a result other than success, changes nothing.
        if (msg.m_usType != (ushort)S2CMsgActivity.ActType.AT_vippack || msg.m_usResultID != (ushort)S2CMsgActivity.ActRes.AR_Sucess)
        {
            return;
        }
        // The flag index is the position plus one: position 0 sets flag 1.
        CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(msg.m_usPos + 1));
        // The price comes from the VIP table row looked up with the same position as its VIP
        // level.
        SystemData.m_uiDamond -= (uint)CData_Vip.GetInstance().GetValue_ByVipLv(msg.m_usPos).m_Agioprice;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
        // The resource bar always refreshes; the VIP screen refreshes only while it is active.
        if (Mgr.UI.Actived(FrameID.FRAME_RECHARGEVIP))
        {
            Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPrivilegeByVIP();
        }
    }
}
