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
    private static GameAllEx s_Instance;

    /// <summary>
    /// Ids of the requests that open the message cooldown window while they are sent.
    /// </summary>
    public Dictionary<int, int> MsgIDMap = new Dictionary<int, int>();

    private Dictionary<int, OnMsgRetCallback> m_MsgHandlers = new Dictionary<int, OnMsgRetCallback>();

    public static GameAllEx Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<GameAllEx>();
            }
            return s_Instance;
        }
    }

    void Start()
    {
        m_MsgHandlers[(int)MessageKind.CS_MSGID_ResponseVerifyToken] = RecvVerifyToken;
        m_MsgHandlers[(int)MessageKind.CS_MSGID_NotifySign] = RecvNotifySign;
        m_MsgHandlers[(int)MessageKind.CS_MSGID_ResponseHello] = RecvHello;
        m_MsgHandlers[(int)MessageKind.CS_MSGID_NotifyChestItem] = RecvNotifyChestItem;
        m_MsgHandlers[(int)MsgID.S2CNotifyTurnCard] = NotifyTurnCard;
    }

    void Update()
    {
        if (mjfSorket == null)
        {
            return;
        }
        mjfSorket.RunMainThreadCalls();
        ReturnMsg msg;
        while ((msg = mjfSorket.m_RecvQueue.Pop()) != null)
        {
            OnMsgRetCallback handler;
            if (m_MsgHandlers.TryGetValue(msg.messageid, out handler))
            {
                handler(new Packet(msg.bt));
            }
            else
            {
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
        Encoding.UTF8.GetBytes(m_szSign, 0, m_szSign.Length, request.m_szSign, 0);
        AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestVerifySign, request);
    }

    public void GotoLoginScene()
    {
        if (mjfSorket != null)
        {
            mjfSorket.Closed();
        }
        SystemData.isLogin = false;
        SystemData.shDialogID = -1;
        Mgr.UI.DeActiveAll(new FrameID[0]);
        UISceneLoading.Instance.StartLoadScene(SceneType.none, true, OnLoginSceneLoaded);
    }

    void OnLoginSceneLoaded(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER);
    }

    void RecvVerifyToken(Packet stPacket)
    {
        CCSMsgResponseVerifyToken msg = (CCSMsgResponseVerifyToken)PackUtil.Unpack(typeof(CCSMsgResponseVerifyToken), stPacket);
        if (msg.m_usResultID != 0)
        {
            Debug.LogWarning("login refused: " + msg.m_usResultID);
            StartLoginFiled();
            return;
        }
        SystemData.shDialogID = msg.m_shDialogID;
        SendHello();
    }

    void RecvNotifySign(Packet stPacket)
    {
        CSMsgNotifySign msg = (CSMsgNotifySign)PackUtil.Unpack(typeof(CSMsgNotifySign), stPacket);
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

        LoginServer.Instance().Close();
        UISceneLoading.Instance.StartLoadScene(SceneType.mainCity, true, OnMainCitySceneLoaded);
    }

    void OnMainCitySceneLoaded(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_CITYMAIN);
    }
}
