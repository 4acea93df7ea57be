/*
 * Bridges the Unity game and a native Android SDK layer in both directions. Outgoing requests go
 * through public static wrappers to private Ls* methods. Those methods pack their arguments into
 * one '+'-joined string and post a call on the Java activity's UI thread. Incoming results arrive
 * at private instance handlers such as LoginResultSuccess. These handlers update shared static
 * state (account id, user type, login type, guest flag, channel) and then send the game back to
 * the login scene or on through login. Twelve one-shot tracking flags are kept in static strings
 * and persisted per account in PlayerPrefs, so the account id must be set before those flags are
 * read or written.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Text;
/// <summary>
/// Attach this to a GameObject; Start passes that object's name to SetUnityReceiver. Nothing in
/// this class calls the private handlers directly. They are looked up by method name on this
/// object, so renaming one, or changing its single string parameter, breaks delivery without a
/// compile error.
/// </summary>
public class SdkConector : MonoBehaviour {

    public enum SDKType {
        SDKTYPE_Renrenor = 1,
        SDKTYPE_TW = 2,
        SDKTYPE_Korea = 3,
    };

    /// <summary>
    /// Chooses which native event SdkSetEvent posts; the values start at 1.
    /// </summary>
    public enum SDKEvent {
        VALIDE_USER = 1,
        SENIOR_USER = 2,
        CREATE_ROLE = 3,
        FB_LV5 = 4,
        FB_LV30 = 5,
        FB_LV50 = 6,
    };

    /// <summary>
    /// Filled in later by setChannel after Start has requested it, so it stays empty until the
    /// native side answers.
    /// </summary>
    public static string g_strChannel = string.Empty;              //渠道标示
    /// <summary>
    /// Set from the fourth field of the login message and reset to -1 by LogoutSuccess, so -1 means
    /// no SDK login is active.
    /// </summary>
    public static int g_nSDKType = -1;                              //登陆方式:1.快速登入;2.邮箱登入;3.theplay;4.FaceBook登入


    /// <summary>
    /// Keeps the whole login message exactly as received, including any fields that are not parsed
    /// below.
    /// </summary>
    public static string g_strMsg;         //保存登陆成功后得消息
    /// <summary>
    /// Third field of the login message; on a type-1 login the exact value "FACEBOOK_User" turns
    /// the guest display off.
    /// </summary>
    public static string g_userType;
    /// <summary>
    /// Account id taken from the first field of the login message. It is appended to the
    /// PlayerPrefs key for the tracking flags and sent with every tracking event, payment, FAQ
    /// request and Gat payment.
    /// </summary>
    public static string g_strArcUid;      //arc账号
    /// <summary>
    /// True only after setShowGuestStete has received "1"; LogoutSuccess uses it to decide how the
    /// login panel shows its Facebook button.
    /// </summary>
    public static bool ArcSDKShowGuest;

    /// <summary>
    /// Real time of the last memory warning that actually freed memory. It starts at 0, so warnings
    /// in the first 15 seconds after startup are ignored.
    /// </summary>
    private float m_fTimeOfLastMemoryWarning;

    /// <summary>
    /// Twelve one-shot flags that stay "0" until the matching event has been sent. SetAdustState
    /// and GetAdustState address them by index 1 to 12 in declaration order, and the saved
    /// PlayerPrefs string stores them in that same order.
    /// </summary>
    public static string g_adjustCharacterCreate = "0";             //角色创建
    public static string g_adjustFirstFight = "0";                  //第一场战斗胜利
    public static string g_adjustLvevl2 = "0";                      //2级
    public static string g_adjustSecondFight = "0";                 //第二场战斗胜利
    public static string g_adjustGetFirstHero = "0";                //获得宝箱
    public static string g_adjustTwoHeroFight = "0";                //上阵两个英雄胜利
    public static string g_adjustUseSkill = "0";                    //使用技能获得胜利
    public static string g_adjustLvevl4 = "0";                      //4级
    public static string g_adjustTutorialFinish = "0";              //新手教程结束
    public static string g_adjustRegister = "0";                    //点击Facebook按钮
    public static string g_adjustLvevl5 = "0";                      // 5级
    public static string g_adjustLvevl30 = "0";                     // 30级

    public static bool g_useAndroidAndIos = true;

    /// <summary>
    /// Event tokens passed to SdkAdjustKeyEvent; within this class only adjustToken10 is used, on a
    /// type-1 login.
    /// </summary>
    public static string adjustToken1 = "ADJUST_EVENT_TOKEN_1";
    public static string adjustToken2 = "ADJUST_EVENT_TOKEN_2";
    public static string adjustToken3 = "ADJUST_EVENT_TOKEN_3";
    public static string adjustToken4 = "ADJUST_EVENT_TOKEN_4";
    public static string adjustToken5 = "ADJUST_EVENT_TOKEN_5";
    public static string adjustToken6 = "ADJUST_EVENT_TOKEN_6";
    public static string adjustToken7 = "ADJUST_EVENT_TOKEN_7";
    public static string adjustToken8 = "ADJUST_EVENT_TOKEN_8";
    public static string adjustToken9 = "ADJUST_EVENT_TOKEN_9";
    public static string adjustToken10 = "ADJUST_EVENT_TOKEN_10";

    /// <summary>
    /// Registers this object's name first, then asks for the channel; the answer arrives later
    /// through setChannel.
    /// </summary>
    void Start() {
        SetUnityReceiver(transform.name);
        SetChannelName();
    }

    #region SDK事件接收
    /// <summary>
    /// Handles a successful SDK login: parses the account fields, sends the one-time tracking event
    /// for type-1 logins, sets the guest flag, then routes the game depending on whether the login
    /// frame is showing.
    /// </summary>
    private void LoginResultSuccess(string msg) {
        ILog.Warn("LoginResultSuccess");
        // Example: "a9:x:FACEBOOK_User:1" gives account "a9" and user type "FACEBOOK_User" and
        // login type 1; the second field is not read.
        string[] strlist = msg.Split(':');
        // With fewer than four fields, the previous account id, user type and login type stay in
        // place. A non-numeric fourth field makes Convert.ToInt32 throw a FormatException, which
        // ends the handler before any scene change.
        if (strlist.Length >= 4) {
            g_strArcUid = strlist[0];   //Arc账号
            g_userType = strlist[2];
            g_nSDKType= Convert.ToInt32(strlist[3]);                //登陆方式:1.快速登入;2.邮箱登入;3.theplay;4.FaceBook登入
        }
        // The account id is assigned above before GetAdustState runs, so flag 10 is read from this
        // account's PlayerPrefs key. Setting that flag to "1" right after sending keeps the event
        // to once per account.
        if (1 == g_nSDKType) {
            if (GetAdustState(10).Equals("0"))
            {
                SdkAdjustKeyEvent(adjustToken10);
                SetAdustState(10, "1");
            }
            // Only this exact user type hides the guest display. Any other type shows it, e.g. a
            // quick-login guest account.
            if (g_userType.Equals("FACEBOOK_User")) {
                setShowGuestStete("0");
            } else {
                setShowGuestStete("1");
            }               
        }
        ILog.Warn("SDK g_strArcUid: " + g_strArcUid + " g_userType: " + g_userType + " g_nSDKType: " + g_nSDKType);
        g_strMsg = msg;

        // When the login frame is missing or inactive, the server session is ended with a logout
        // request and the login scene is loaded. When the frame is showing, login starts from it
        // directly.
        LoginServer login = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        if (login == null || (login != null && !login.Actived)) {
            C2SMsgReqLogout logout = new C2SMsgReqLogout();
            AppInvoker.CallServer((ushort)MsgID.C2SReqLogout, logout);
            // A test scene type is cleared to none before the scene change.
            if (UISceneLoading.Instance.m_SceneType == SceneType.test) {
                UISceneLoading.Instance.m_SceneType = SceneType.none;
            }
            GameAllEx.Instance.GotoLoginScene();
        } else {
            GameAllEx.Instance.StartLogin(null, null, false);
        }
    }

    /// <summary>
    /// Answer to the getChannel request made in Start; it overwrites g_strChannel with the raw
    /// message.
    /// </summary>
    private void setChannel(string msg) {
        ILog.Warn("SDK setChannel: " + msg);
        g_strChannel = msg;
    }

    private void CloseApp() {
        Application.Quit();
    }

    private void ShareToSNS() {
        GameAllEx.Instance.SendShareMsg(SHARE_TYPE.expSucceed);
    }

    /// <summary>
    /// Returns the flag as set by the last login message; logout does not change it.
    /// </summary>
    public static bool getShowGuestState() {
        return ArcSDKShowGuest;
    }

    /// <summary>
    /// Only the exact string "1" enables guest display. "0", an empty string or any other text
    /// disables it.
    /// </summary>
    private void setShowGuestStete(string state) {
        if (state.Equals("1")) {
            ArcSDKShowGuest = true;
        } else {
            ArcSDKShowGuest = false;
        }
    }

    private void LoginResultChangeOk(string uin) {
    }

    private void LoginResultFail() {
    }

    /// <summary>
    /// Clears the login type, refreshes the login panel's Facebook button, and ends the game
    /// session only when the login frame is not already showing.
    /// </summary>
    private void LogoutSuccess() {
        g_nSDKType = -1;

        // The button is refreshed only when the login panel exists, using the guest flag from the
        // last login.
        if (Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER) != null)
        {
            Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).showFBButton(ArcSDKShowGuest);
        }
        // Uses the same fallback as LoginResultSuccess, but has no branch for an active login
        // frame: a visible login frame is left as it is.
        LoginServer login = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        if (login == null || (login != null && !login.Actived)) {
            C2SMsgReqLogout logout = new C2SMsgReqLogout();
            AppInvoker.CallServer((ushort)MsgID.C2SReqLogout, logout);
            if (UISceneLoading.Instance.m_SceneType == SceneType.test) {
                UISceneLoading.Instance.m_SceneType = SceneType.none;
            }
            GameAllEx.Instance.GotoLoginScene();
        }
}

    /// <summary>
    /// Unlike the logout handler, it leaves g_nSDKType and the scene type unchanged. It acts only
    /// when the login frame is missing or inactive.
    /// </summary>
    private void ChangeSubNOSucceedNotification(string msg) {
        LoginServer login = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        if (login == null || !login.Actived) {
            C2SMsgReqLogout logout = new C2SMsgReqLogout();
            AppInvoker.CallServer((ushort)MsgID.C2SReqLogout, logout);
            GameAllEx.Instance.GotoLoginScene();
        }
    }

    private void PauseExit() {
    }

    #region 支付事件接收

    private void PayResultUserCancel(string result) {

    }
    private void PayResultNetworkFail(string result) {

    }
    private void PayResultServerReturnError(string result) {

    }
    private void PayResultOrderSerialSubmitted(string result) {

    }
    private void PayResultOtherError(string result) {

    }
    private void PayResultSuccess(string result) {

    }
    private void SessionInvalid(string result) {
    }

    private void ShowLog(string tmsg) {
        ILog.Warn("-------------------SDKShowLog:" + tmsg);
    }
    #endregion

    #endregion
    #region 系统
    /// <summary>
    /// Frees unused assets and runs garbage collection at most once per 15 seconds of real time.
    /// Example: warnings at 10s, 20s, 30s and 36s give 10-0=10 (skipped), 20-0=20 (runs), 30-20=10
    /// (skipped), 36-20=16 (runs).
    /// </summary>
    private void MemoryWarning() {
        float t = Time.realtimeSinceStartup;
        if (t - m_fTimeOfLastMemoryWarning > 15.0f) {
            m_fTimeOfLastMemoryWarning = t;
            //预卸载某些资源，无引用会真正释放掉
            Resources.UnloadUnusedAssets();
            //垃圾回收下
            GC.Collect();
        }
    }
    #endregion

    public static int GetDevicePlatform() {
        return CurDevicePlatform();
    }
    #region 功能部分
    /// <summary>
    /// Writes all twelve flags as one string under a key tied to the current account, so
    /// g_strArcUid must already hold the right id.
    /// </summary>
    public static void SaveAdjustStatePrefs() {
        string key = JsonHashIDs.ArcSdkAdjustKey;
        key += g_strArcUid;
        // Example: with flags 1 and 10 set, the value is "1+0+0+0+0+0+0+0+0+1+0+0".
        string Value = g_adjustCharacterCreate + "+" + g_adjustFirstFight + "+" + g_adjustLvevl2 + "+" + g_adjustSecondFight + "+" + g_adjustGetFirstHero
            + "+" + g_adjustTwoHeroFight + "+" + g_adjustUseSkill + "+" + g_adjustLvevl4 + "+" + g_adjustTutorialFinish + "+" + g_adjustRegister
            + "+" + g_adjustLvevl5 + "+" + g_adjustLvevl30;
        PlayerPrefs.SetString(key, Value);
    }

    /// <summary>
    /// Reads the twelve flags back for the current account id. Fields are taken by position, so the
    /// order must match SaveAdjustStatePrefs.
    /// </summary>
    public static void LoadAdjustStatePrefs() {
        string key = JsonHashIDs.ArcSdkAdjustKey;
        key += g_strArcUid;
        string strValue = String.Empty;
        if (PlayerPrefs.HasKey(key)) {
            strValue = PlayerPrefs.GetString(key);
        }
        // When the key is missing, strValue stays empty and Split returns one empty element. That
        // fails the length test, so the in-memory flags keep their current values instead of being
        // reset.
        string[] strlist = strValue.Split('+');
        if (strlist.Length >=12 ) {
            g_adjustCharacterCreate = strlist[0];
            g_adjustFirstFight = strlist[1];
            g_adjustLvevl2 = strlist[2];
            g_adjustSecondFight = strlist[3];
            g_adjustGetFirstHero = strlist[4];
            g_adjustTwoHeroFight = strlist[5];
            g_adjustUseSkill = strlist[6];
            g_adjustLvevl4 = strlist[7];
            g_adjustTutorialFinish = strlist[8];
            g_adjustRegister = strlist[9];
            g_adjustLvevl5 = strlist[10];
            g_adjustLvevl30 = strlist[11];
        }
    }

    /// <summary>
    /// Index 1 to 12 picks a flag in declaration order. Any other index changes nothing, but all
    /// twelve flags are still rewritten to PlayerPrefs.
    /// </summary>
    public static void SetAdustState(int index, string state) {
        switch (index) {
            case 1:
                g_adjustCharacterCreate = state;
                break;
            case 2:
                g_adjustFirstFight = state;
                break;
            case 3:
                g_adjustLvevl2 = state;
                break;
            case 4:
                g_adjustSecondFight = state;
                break;
            case 5:
                g_adjustGetFirstHero = state;
                break;
            case 6:
                g_adjustTwoHeroFight = state;
                break;
            case 7:
                g_adjustUseSkill = state;
                break;
            case 8:
                g_adjustLvevl4 = state;
                break;
            case 9:
                g_adjustTutorialFinish = state;
                break;
            case 10:
                g_adjustRegister = state;
                break;
            case 11:
                g_adjustLvevl5 = state;
                break;
            case 12:
                g_adjustLvevl30 = state;
                break;
            default:
                break;
        }
        SaveAdjustStatePrefs();
    }

    /// <summary>
    /// Reloads from PlayerPrefs first, so the result reflects the current account's key.
    /// Out-of-range indexes return "0", which the check in LoginResultSuccess reads as not yet
    /// sent.
    /// </summary>
    public static string GetAdustState(int index) {
        LoadAdjustStatePrefs();
        switch (index) {
            case 1:
                return g_adjustCharacterCreate;
            case 2:
                return g_adjustFirstFight;
            case 3:
                return g_adjustLvevl2;
            case 4:
                return g_adjustSecondFight;
            case 5:
                return g_adjustGetFirstHero;
            case 6:
                return g_adjustTwoHeroFight;
            case 7:
                return g_adjustUseSkill;
            case 8:
                return g_adjustLvevl4;
            case 9:
                return g_adjustTutorialFinish;
            case 10:
                return g_adjustRegister;
            case 11:
                return g_adjustLvevl5;
            case 12:
                return g_adjustLvevl30;
            default:
                return "0";
        }
    }


    /// <summary>
    /// 设置接受者；
    /// 在游戏启动后须马上调用；
    /// </summary>
    /// <param name="gbName">转发消息到的游戏对象名称</param>
    public static void SetUnityReceiver(string gbName) {
        LsSetUnityReceiver(gbName);
    }


    /// <summary>
    /// 更新时调用
    /// </summary>
    public static void SetUpdateInstallPackage(string url) {
        UpdateInstallPackage(url);
    } 

    /// <summary>
    /// 获取渠道标示；
    /// 在游戏启动后须马上调用；
    /// </summary>
    public static void SetChannelName() {
        LsSdkGetChannel();
    }

    /// <summary>
    /// sdk初始化
    /// </summary>
    public static void SdkInit() {
        LsSdkInit();
    }

    /// <summary>
    /// sdk中间初始化完成后调用
    /// </summary>
    public static void SdkInitSec() {
        LsSdkInitSec();
    }

    /// <summary>
    /// facebook登入
    /// </summary>
    public static void SdkLogin() {
        LsSdkLogin();
    }

    /// <summary>
    /// 快速登入
    /// </summary>
    public static void SdkLoginEx() {
        LsSdkLoginEx();
    }

    /// <summary>
    /// facebook登出
    /// </summary>
    public static void SdkLogout() {
        LsSdkLogout();
    }

    /// <summary>
    /// Adjust数据分析代码
    /// </summary>
    public static void SdkAdjustKeyEvent(string token) {
        // Sends the token, the literal key "ArcUID" and the current account id. If the id is still
        // null, the concatenation turns it into an empty third field.
        LsSdkAdjustKeyEvent(token, "ArcUID",g_strArcUid);
    }

    /// <summary>
    /// 客服内容
    /// </summary>
    public static void SdkHelpshiftShowFAQs() {
        // The login panel must exist here, because its selected server id is used directly. The
        // server name comes from the server list, or falls back to the id's digits when the list
        // lacks it, e.g. 7 becomes "7".
        string serverName = string.Empty;
        int nServerID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        if (Mgr.Instance.initServer.serverConfig.GetGameServerDic().ContainsKey(nServerID)) {
            serverName = Mgr.Instance.initServer.serverConfig.GetGameServerDic()[nServerID].ser_name;
        } else {
            serverName = nServerID.ToString();
        }
        // Numeric values are turned into text by appending string.Empty.
        LsSdkHelpshiftShowFAQs(UnitySystemConf.SystemData.uID + string.Empty, UnitySystemConf.SystemData.m_ucLevel + string.Empty,
            UnitySystemConf.SystemData.m_ucVipLv + string.Empty, serverName, g_strArcUid, UnitySystemConf.SystemData.m_strName);
    }

    /// <summary>
    /// The server id is read from the login panel, so that panel must exist. The last field sent is
    /// the CashAddress parameter value.
    /// </summary>
    public static void SdkPay(ulong orderID, string productId, int inPrice) {
        int nServerID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        LsSdkPay(productId, UnitySystemConf.SystemData.uID + string.Empty, nServerID + string.Empty,
            g_strArcUid, orderID + string.Empty, inPrice + string.Empty, CData_ParameterConfig.GetInstance().GetValue_ByIndex("CashAddress").m_Value);
    }

    /// <summary>
    /// 分享到社交网络
    /// </summary>
    /// <param name="content">分享内容</param>
    public static void SdkShareToSNS(string content) {
        LsSdkShare(content);
    }

    /// <summary>
    /// 设置greeGame的事件
    /// </summary>
    public static void SdkSetEvent(SDKEvent inEvent) {
        // SENIOR_USER posts two native events: the senior-user event and the level-50 event.
        // FB_LV50 and unknown values post nothing.
        switch (inEvent) {
            case SDKEvent.VALIDE_USER:
                LsSdkValideUser();
                break;
            case SDKEvent.SENIOR_USER:
                LsSdkSeniorUser();
                LsSdkFBLV50();
                break;
            case SDKEvent.CREATE_ROLE:
                LsSdkCreateRole();
                break;
            case SDKEvent.FB_LV5:
                LsSdkFBLV5();
                break;
            case SDKEvent.FB_LV30:
                LsSdkFBLV30();
                break;
            case SDKEvent.FB_LV50:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 显示GreeGame的工具栏模块（显示greeGame的模块）
    /// </summary>
    public static void SdkShowToolBar(int point) {
        LsSdkShowToolBar(point);
    }

    /// <summary>
    /// 隐藏GreeGame的工具栏模块（隐藏greeGame的模块）
    /// </summary>
    public static void SdkHideToolBar() {
        LsSdkHideToolBar();
    }

    /// <summary>
    /// 游戏在暂停状态时调用（显示greeGame的模块）
    /// </summary>
    public static void SdkPause() {
        LsSdkPause();
    }

    #endregion


    /// <summary>
    /// 是否已经登录。
    /// </summary>
    /// <returns>已登录返回true，否则返回false。</returns>
    public static bool IsLogined() {
        return LsisLogined();
    }

    /// <summary>
    /// 获取当前登录状态，各状态值见回调LoginCallBack.h的注释。
    /// </summary>
    /// <returns>当前登录状态。</returns>
    public static int getCurrentLoginState() {
        return LsgetCurrentLoginState();
    }

    /// <summary>
    /// 获取登录用户当前UIN账号。
    /// </summary>
    /// <returns>登录用户当前UIN账号。</returns>
    public static string loginUin() {
        return LsloginUin();
    }

    /// <summary>
    /// 获取登录用户当前会话ID。
    /// </summary>
    /// <returns>登录用户当前会话ID。</returns>
    public static string sessionId() {
        return LssessionId();
    }

    /// <summary>
    /// 获取登录用户当前登录UIN对应的昵称。
    /// </summary>
    /// <returns>登录用户当前登录UIN对应的昵称。</returns>
    public static string nickName() {
        return LsnickName();
    }

    /// <summary>
    /// 支付,渠道当前没有实现支付，请不要调用该方法!
    /// </summary>
    /// <param name="cooOrderSerial">支付Id。</param>
    /// <param name="productId">产品Id。</param>
    /// <param name="productName">产品名称。</param>
    /// <param name="productPrice">产品价格。</param>
    /// <param name="productCount">产品数量。</param>
    /// <param name="payDescription">支付描述。</param>
    public static void SdkPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription) {

    }

    /// <summary>
    /// 全平台统一支付。
    /// </summary>
    /// <param name="cooOrderSerial">支付Id。</param>
    /// <param name="productId">产品Id。</param>
    /// <param name="productName">产品名称。</param>
    /// <param name="productPrice">产品价格。</param>
    /// <param name="productCount">产品数量。</param>
    /// <param name="payDescription">支付描述。</param>
    public static int SdkUniPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription) {
        return LSSdkUniPay(cooOrderSerial, productId, productName, productPrice, productCount, payDescription);
    }

    /// <summary>
    /// 异步支付。
    /// </summary>
    /// <param name="cooOrderSerial">支付Id。</param>
    /// <param name="productId">产品Id。</param>
    /// <param name="productName">产品名称。</param>
    /// <param name="productPrice">产品价格。</param>
    /// <param name="productCount">产品数量。</param>
    /// <param name="payDescription">支付描述。</param>
    /// <param name="uiUserID">用户ID</param>
    public static int SdkUniPayAsyn(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription, uint uiUserID) {
        return LsSdkUniPayAsyn(cooOrderSerial, productId, productName, productPrice, productCount, payDescription, uiUserID);
    }

   /// <summary>
   /// 全平台统一支付。
   /// </summary>
   /// <param name="cooOrderSerial">支付Id。</param>
   /// <param name="needPayCoins">支付金额。</param>
   /// <param name="payDescription">支付描述。</param>
    public static int SdkUniPayForCoin(string cooOrderSerial, int needPayCoins, string payDescription) {
        return LsSdkUniPayForCoin(cooOrderSerial, needPayCoins, payDescription);
    }

    /// <summary>
    /// 全平台统一支付。
    /// </summary>
    /// <param name="cooOrderSerial">支付Id。</param>
    /// <param name="productId">产品Id。</param>
    /// <param name="uiUserID">当前用户角色ID</param>
    /// <param name="uiUserLevel">当前用户角色等级</param>
    public static int SdkUniPlayForGat(string cooOrderSerial, string productId, uint uiUserID, uint uiUserLevel) {
        // The user id is taken from g_strArcUid rather than from a parameter.
        return LsSdkUniPayForGat(cooOrderSerial, productId, g_strArcUid, uiUserID, uiUserLevel);
    }

    /// <summary>
    /// 获取支持IPV6 的地址
    /// </summary>
    /// <param name="szIp">IPV4地址</param>
    /// <param name="szPort">IPV4端口</param>
    /// <returns>带端口的IPV6地址，用': : 隔开'</returns>
    public static string GetIPv6(string szIp, string szPort) {
        return LsGetIPv6(szIp, szPort);
    }


    /// <summary>
    /// 关闭sdk
    /// </summary>
    public static void ExitSDK() {
        LsSdkExitSDK();
    }

    /// <summary>
    /// 发送游戏角色详细信息到SDK平台
    /// </summary>
    /// <param name="roleID">角色ID</param>
    /// <param name="roleName">角色名称</param>
    /// <param name="roleLv">角色的等级</param>
    /// <param name="zoneID">区服ID</param>
    /// <param name="zoneName">区服名称</param>
    public static void SendUserInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName) {
        LSSdkSendUserInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }

    /// <summary>
    /// 发送角色创建信息
    /// </summary>
    /// <param name="roleID">角色ID</param>
    /// <param name="roleName">角色名称</param>
    /// <param name="roleLv">角色的等级</param>
    /// <param name="zoneID">区服ID</param>
    /// <param name="zoneName">区服名称</param>
    public static void SendCreateRoleInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName) {
        LSSdkSendCreateRoleInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }

    /// <summary>
    /// 角色等级变更信息
    /// </summary>
    /// <param name="roleID">角色ID</param>
    /// <param name="roleName">角色名称</param>
    /// <param name="roleLv">角色的等级</param>
    /// <param name="zoneID">区服ID</param>
    /// <param name="zoneName">区服名称</param>
    public static void SendRoleLevelChangeInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName) {
        LSSdkSendRoleLevelChangeInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }

    /// <summary>
    /// 发送区服ID
    /// </summary>
    /// <param name="zoneID">区服ID</param>
    public static void SendServerID(int zoneID) {
        // The zone id is sent as its decimal text, e.g. 12 becomes "12".
        string serverID = zoneID + "";
        LSSdkSendServerID(serverID);
    }

    /// <summary>
    /// 获取当前Arc账号
    /// </summary>
    public static string GetArcgameUid() {
        return LsGetArcgameUid();
    }

    /// <summary>
    /// 获取当前token
    /// </summary>
    public static string GetgameToken() {
        return LsGetgameToken();
    }

    /// <summary>
    /// 获取当前email
    /// </summary>
    public static string GetgameUserEmail() {
        return LsGetgameUserEmail();
    }

    #region SDK方法接口, 不同SDK的接口实现

    /// <summary>
    /// Every Java call in this region is wrapped in runOnUiThread, so the activity method runs on
    /// Android's UI thread rather than Unity's thread. The C# call returns right away and gets no
    /// result back.
    /// </summary>
    private static void LsSdkLogin() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("FacebookLogin");
        }));

    }

    private static void LsSdkLoginEx() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("QuickLogin");
        }));
    }

    private static void LsSdkAdjustKeyEvent(string inToken, string key, string value)
    {
        // The string is built before the runnable is posted, so the closure captures the finished
        // text. Example: token "T" and account "a9" give "T+ArcUID+a9".
        string strText = inToken + "+" + key + "+" + value;
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
        ComFunc.InstanceActivity.Call("arcAdjustKeyEvent", strText);
        }));
    }

    //获取支持IPV6 的地址
    private static string LsGetIPv6(string szIp, string szPort) {

        return "";


    }

    /// <summary>
    /// Builds the text from SystemData and g_strArcUid directly and reads only serverName from its
    /// arguments. The field order is uID, level, VIP level, server name, account id, role name.
    /// </summary>
    private static void LsSdkHelpshiftShowFAQs(string uID, string ucLevel, string ucVipLv, string serverName, string strArcUid, string strName) {
        string strText = UnitySystemConf.SystemData.uID + "+" + UnitySystemConf.SystemData.m_ucLevel + "+" + UnitySystemConf.SystemData.m_ucVipLv;
        strText += "+" + serverName + "+" + g_strArcUid + "+" + UnitySystemConf.SystemData.m_strName;
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("arcHelpshiftShowFAQs", strText);
        }));
    }

    private static void LsSdkPay(string productId, string uID, string nServerID, string ArcUid, string orderID, string inPrice, string server) {
        // Example: product "p1", user 42, server 3, account "a9", order 1001, price 99 give
        // "p1+42+3+a9+1001+99+" followed by the address. A '+' inside any field could not be told
        // apart from a separator.
        string payInfo = productId + "+" + uID + "+" + nServerID + "+" + ArcUid + "+" + orderID + "+" + inPrice + "+" + server;
        ILog.Warn("-------------------SdkPay:" + payInfo);
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("payment", payInfo);
        }));
    }

    private static void LsSdkShare(string content) {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("FacebookShare", content);
        }));
    }

    /// <summary>
    /// Posts the channel request; the answer comes back through setChannel, not as a return value.
    /// </summary>
    private static void LsSdkGetChannel() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("getChannel");
        }));     
    }

    private static void LsSdkValideUser() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sdkValideUserEvent");
        }));
    }

    private static void LsSdkSeniorUser() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sdkSeniorUserEvent");
        }));
    }

    private static void LsSdkCreateRole() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sdkCreateRoleEvent");
        }));
    }

    private static void LsSdkFBLV5() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sdkFBLV5Event");
        }));
    }

    private static void LsSdkFBLV30() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sdkFBLV30Event");
        }));
    }

    private static void LsSdkFBLV50() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sdkFBLV50Event");
        }));
    }

    private static void LsSdkLogout() {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sdkLogout");
        }));
    }

    private static void LSSdkSendUserInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName) {
        // The field order differs from the parameter order: role id, level, zone id, zone name,
        // with the role name last.
        string strText = roleID + "+" + roleLv + "+" + zoneID + "+" + zoneName + "+" + roleName;
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            ComFunc.InstanceActivity.Call("sendUserInfo", strText);
        }));
    }

    #endregion

    #region DLL接口的调用

    private static int CurDevicePlatform() {
        return (int)ApplicationPlatform.IPHONE;
    }

    private static void LsSetUnityReceiver(string gbName) {

    }

    private static void UpdateInstallPackage(string url) {

    }

    private static void LsSdkInit() {

    }

    private static void LsSdkInitSec() {

    }

    private static void LsSdkShowToolBar(int point) {

    }

    private static void LsSdkHideToolBar() {

    }

    private static void LsSdkPause() {

    }

    private static bool LsisLogined() {
        return true;
    }

    private static int LsgetCurrentLoginState() {
        return 0;
    }

    private static string LsloginUin() {
        return string.Empty;
    }

    private static string LssessionId() {
        return string.Empty;
    }

    private static string LsnickName() {
        return string.Empty;
    }

    private static int LSSdkUniPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription) {
        return 0;
    }

    private static int LsSdkUniPayAsyn(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription, uint uiUserID) {
        return 0;
    }

    private static int LsSdkUniPayForCoin(string cooOrderSerial, int needPayCoins, string payDescription) {
        return 0;
    }

    private static int LsSdkUniPayForGat(string cooOrderSerial, string productId, string userId, uint roleId, uint roleLevel) {
        return 0;
    }

    private static void LsSdkExitSDK() {

    }

    private static void LSSdkSendCreateRoleInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName) {

    }

    private static void LSSdkSendRoleLevelChangeInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName) {

    }

    private static void LSSdkSendServerID(string serverID) {

    }

    private static string LsGetArcgameUid() {
        return string.Empty;
    }

    private static string LsGetgameToken() {
        return string.Empty;
    }

    private static string LsGetgameUserEmail() {
        return string.Empty;
    }

    #endregion
}
