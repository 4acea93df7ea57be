using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using UnityEngine.Rendering;
namespace UnitySystemConf
{
    /// <summary>
    /// A MonoBehaviour that holds the game's socket and login state, routes Unity log output into
    /// an error counter and an on-screen log, and builds the token-verification request. The
    /// socket, server address and reconnect flags are static, so every instance and every static
    /// caller shares them.
    /// </summary>
    public class GameBaseAll : MonoBehaviour
    {
        /// <summary>
        /// Created in InitSocket and shared by the static SendData, SendReconnection and
        /// IsConnetServer; until InitSocket has run it is null.
        /// </summary>
        public static UnitySocket mjfSorket;

        public int firstLogIn;

        public string strName;
        public string strPws;

        /// <summary>
        /// Static constant-like value that no code shown here reads.
        /// </summary>
        public static short BLOGIC_LGOUT = -999;
        /// <summary>
        /// Rolling buffer of formatted log lines that BeLog fills and OnGUI draws, shared by all
        /// instances because it is static.
        /// </summary>
        public static List<string> mline = new List<string>();
        public static bool m_bDebug = false;
        public int m_curServerID = 0;
        public string m_szSign;

        /// <summary>
        /// Timeout fields that no code shown here reads.
        /// </summary>
        public uint m_uiTimeOut = 300;
        public uint m_uiValidTime = 3600;
        public uint CurOutTime = 0;
        /// <summary>
        /// While true, SendData drops every outgoing message after its cooldown-window handling.
        /// </summary>
        public static bool IsSignCD = false;

        /// <summary>
        /// Set by the socket close callback and read elsewhere to begin a reconnect.
        /// </summary>
        public static bool m_bStartReconnect = false;
        /// <summary>
        /// Raised by SendReconnection and cleared only when the reconnect succeeds, so a failed
        /// attempt leaves it true.
        /// </summary>
        public static bool m_bIsReconnect = false;

        /// <summary>
        /// Address of the last server chosen by InitSocket; g_nServerZoneID also feeds into the
        /// client version sent at login.
        /// </summary>
        public static string g_strIP = string.Empty;
        public static int g_nPort = 0;
        public static int g_nServerZoneID = 0;

        //脚本开关列表
        public bool m_bShowBugList = false;
        /// <summary>
        /// Dirty flag that tells OnGUI to rebuild strBugInfo from mline, so the lines are joined
        /// only after new log output and not on every GUI pass.
        /// </summary>
        public bool m_bChangBugList = false;
        private Vector2 bScrollPt;
        private string strBugInfo;

        /// <summary>
        /// Error count since the last restart prompt; HandleLog resets it when it reaches
        /// m_ErrorLimit.
        /// </summary>
        public int m_ErrorCount = 0;
        /// <summary>
        /// Zero means "not loaded yet"; HandleLog loads it on first use.
        /// </summary>
        private int m_ErrorLimit = 0;

        public int isFirstSw = -1;

        public virtual void ChangeScenes( int indexss)
        {

        }

        /// <summary>
        /// A saved DebugLog preference always decides whether the log is shown, and only the string
        /// "1" turns it on. With no saved key, the flag falls back to bIntranet.
        /// </summary>
        public void UpdateShowBugList(bool bIntranet = true)
        {
            if (!PlayerPrefs.HasKey(JsonHashIDs.DebugLog))
            {
                if (bIntranet)
                {
                    m_bShowBugList = true;
                }
                else
                {
                    m_bShowBugList = false;
                }
            }
            else
            {
                m_bShowBugList = PlayerPrefs.GetString(JsonHashIDs.DebugLog) == "1";
            }
        }

        void Awake()
        {
            // Shows the on-screen log by default only when running in the Windows editor, unless a
            // preference says otherwise.
            UpdateShowBugList(Application.platform == RuntimePlatform.WindowsEditor);

            // From here on, Unity log messages pass through HandleLog.
            Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
        }

        /// <summary>
        /// Counts only errors and exceptions, or every message type while m_bDebug is set. When the
        /// count reaches the limit, the count resets and a restart prompt opens instead of logging
        /// that message. Otherwise the message is mirrored to the on-screen buffer (if visible) and
        /// to ILog.
        /// </summary>
        void HandleLog(string logstring, string stackTrace, LogType type)
        {
            if (m_bDebug || type == LogType.Error || type == LogType.Exception)
            {
                m_ErrorCount++;
                // Reads the "CodeErrorLimit" parameter once; a missing entry gives 15, so the 15th
                // counted error triggers the prompt. A parsed value of 0 leaves the field at 0,
                // and then every counted message prompts and the value is reread.
                if (m_ErrorLimit == 0)
                {
                    CData_ParameterConfig_Element param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("CodeErrorLimit");
                    if (!param.GetError())
                    {
                        m_ErrorLimit = int.Parse(param.m_Value);
                    }
                    else
                    {
                        m_ErrorLimit = 15;
                    }
                }
                if (m_ErrorCount >= m_ErrorLimit)
                {
                    m_ErrorCount = 0;
                    // Shows a confirm/cancel tip with localized text; confirming restarts the app
                    // through OnRestartApp.
                    OnReportError();
                }
                else
                {
                    if (m_bDebug || m_bShowBugList)
                    {
                        BeLog(logstring);
                        BeLog(stackTrace);

                        m_bChangBugList = true;
                    }
                    ILog.Warn("UnityEngine Log->" + logstring);
                    ILog.Warn("UnityEngine Stack->" + stackTrace);
                }
            }
        }

        private void OnReportError()
        {
            string _errorText = DataHelper.LanguageFormat("CodeError", string.Empty);
            SystemTipData _sysData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, _errorText, OnRestartApp, null);
            _sysData.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
            _sysData.strCancel = DataHelper.LanguageFormat("Cancel", string.Empty);
            Mgr.UI.Active<SystemTipData>(FrameID.FRAME_SYSTEMTIP, _sysData, true, eUIPrioType.Prio_Default);
        }

        private void OnRestartApp(object obj)
        {
            ComFunc.PluginReStart();
        }

        /// <summary>
        /// Shows a confirm-only tip that quits the application when the message mentions a full
        /// disk; any other text is ignored.
        /// </summary>
        private void FilterException(string logstring)
        {
            if (logstring.Contains("Disk full"))
            {
                SystemTipData sysTip = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, "警告：磁盘空间已满，请清理磁盘后重新启动游戏，确认将退出游戏", OnExitSystemTip, null);
                // Resets the tip view before activating the frame with the new data.
                CSystemTip.Instance.ResetView();

                Mgr.UI.Active<SystemTipData>(FrameID.FRAME_SYSTEMTIP, sysTip, true, eUIPrioType.Prio_Default);
            }
        }

        private void OnExitSystemTip(object obj)
        {
            Application.Quit();
        }

        /// <summary>
        /// Joins the arguments with commas, e.g. ("a", 3) becomes "a,3", and appends the line to
        /// mline only while the application is playing.
        /// </summary>
        public static void BeLog(params object[] objs)//设定为传参数 数组
        {
            string line = string.Empty;
            for (int i = 0; i < objs.Length; i++)
            {
                if (0 == i)
                {
                    line += objs[i].ToString();
                }
                else
                {
                    line = line + "," + objs[i].ToString();
                }
            }
            if (Application.isPlaying)//如果程序还在运行
            {
                // The oldest line is dropped only when more than 20 are held before the add, so
                // the buffer settles at 21 lines.
                if (mline.Count > 20)//超过20行时移除最早的一行
                {
                    mline.RemoveAt(0);
                }
                mline.Add(line);//传值给mline

            }
        }
        /// <summary>
        /// Draws the buffered log as one label inside a full-screen scroll view. It does nothing
        /// unless the log is enabled or debugging is on and at least one line exists.
        /// </summary>
        void OnGUI()
        {
            if (!m_bShowBugList && !m_bDebug)
            {
                return;
            }
            if (mline.Count == 0)
                return;
            int iGUICount = mline.Count;
            GUIStyle gs_temp = new GUIStyle();
            gs_temp.normal.background = null;     //设置背景填充   	
            gs_temp.normal.textColor = new Color(0xff,0xff,0xff);  //设置字体颜色  
            gs_temp.fontSize = 20;
            bool isScroll = iGUICount > 0;
            if (isScroll)
            {
                // Keeping the returned position in bScrollPt preserves the user's scroll offset
                // between GUI passes.
                bScrollPt = GUILayout.BeginScrollView(bScrollPt, false, false, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
            }

            if(m_bChangBugList)
            {
                m_bChangBugList = false;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < iGUICount; i++)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("\n");
                    }

                    sb.Append(mline[i]);
                }
                strBugInfo = sb.ToString();
            }

            // strBugInfo holds the last rebuilt text; it stays unchanged until HandleLog sets
            // m_bChangBugList again.
            GUILayout.Label(strBugInfo, gs_temp);
            if(isScroll)
                GUILayout.EndScrollView();

        }



        /// <summary>
        /// 创建连接
        /// </summary>
        /// <param name="iServerID"></param>
        public void InitSocket(int iServerID)
        {
            // Recorded even when the lookup below fails, in which case the static address and
            // socket keep their earlier values.
            m_curServerID = iServerID;
            Dictionary<int, GameServerObj> mGameServer = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
            if (!mGameServer.ContainsKey(iServerID) || mGameServer[iServerID] == null)
            {
                ILog.Warn("no such server id: " + iServerID);
                return;
            }

            g_strIP = mGameServer[iServerID].ser_ip;
            g_nPort = mGameServer[iServerID].ser_port;
            g_nServerZoneID = mGameServer[iServerID].ser_id;
            // The close callback is registered before any connect, so a dropped connection always
            // flags a reconnect and clears the login state.
            mjfSorket = UnitySocket.GetSocket(g_strIP, g_nPort);
            mjfSorket.SetCloseCallback(OnCloseCallBackRet);
        }

        void OnCloseCallBackRet()
        {
            // Clearing isLogin lets a later StartLogin go ahead instead of returning early.
            m_bStartReconnect = true;
            SystemData.isLogin = false;
        }
        
        /// <summary>
        /// 刚开始login
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pw"></param>
        public void StartLogin(string name, string pw, bool isRom)
        {
            ILog.Warn("SDK StartLogin");
            if (SystemData.isLogin)
            {
                return;
            }
            SystemData.isLogin = true;

            // Replaces the name with a random number in 0..999999998 when isRom is set or no name
            // was given.
            if (isRom)
            {
                System.Random ro = new System.Random();
                name = ro.Next(0, 999999999).ToString();
            }
            if (string.IsNullOrEmpty(name))
            {
                System.Random ro = new System.Random();
                name = ro.Next(0, 999999999).ToString();
            }

            strName = name;
            strPws = pw;

            // 保存接入方账号ID
            PlayerPrefs.SetString(JsonHashIDs.AccoundID, strName);

            mjfSorket.ConnectServer(OnConnectCallBackRet);
        }

        /// <summary>
        /// Builds the verify-token request from the colon-separated SDK message. Field 0 is the
        /// account name, field 1 the token, field 4 the extra info, and field 5 the platform
        /// account ID. For example, "12_abc:tok:x:y:true" gives name "12_abc", token "tok", extra
        /// "true", prefix "12" and account ID "abc".
        /// </summary>
        void SDKLogin()
        {
            // SDK Load 
            ILog.Warn("SDKLogin Beg");

            string strSDK = string.Empty;
            // Off mobile, the text stays empty and splits into one empty field, so name and token
            // stay empty and extra info stays "false".
            if (SdkConector.g_useAndroidAndIos)
            {
                strSDK = SdkConector.g_strMsg;
            }

            string[] SDKInfo = strSDK.Split(':');
            string strSDKName = string.Empty;
            string strSDKPws = string.Empty;
            string strExtInfo = "false";
            if (SDKInfo.Length >= 3)
            {
                strSDKName = SDKInfo[0];
                strSDKPws = SDKInfo[1];
                // The extra info is read only when there are at least five fields; with three or
                // four it keeps its default "false".
                if (SDKInfo.Length >= 5)
                    strExtInfo = SDKInfo[4];
            }

            ILog.Warn("SDKLogin strSDKName: " + strSDKName + " strExtInfo: " + strExtInfo);
    
            string strPlatformID = "9";
            string SDKAccoutID = "user";

            // Part before the first underscore; "9" is kept when the name has no underscore.
            int nSub = strSDKName.IndexOf("_");
            if (nSub != -1)
            {
                strPlatformID = strSDKName.Substring(0, nSub);
            }
            string[] strUser = strSDKName.Split('_');
            // The second underscore-separated part becomes the saved account ID; without an
            // underscore, "user" is saved.
            if (strUser.Length >= 2)
            {
                SDKAccoutID = strUser[1];
            }

            // 保存接入方账号ID
            PlayerPrefs.SetString(JsonHashIDs.AccoundID, SDKAccoutID);

            CCSMsgRequestVerifyToken request = new CCSMsgRequestVerifyToken();

            request.m_uiClientVersion = GetNewClientVersion();
            request.m_strPlatformAccName = strSDKName;
            request.m_strToken = strSDKPws;

            // Mobile builds add OS, device description, platform and extra info; otherwise those
            // request fields are left unset.
            if (SdkConector.g_useAndroidAndIos)
            {
                request.m_uiOS = (UInt32)OS_Platform.OSPlatform_Android;
                request.m_strMachineDesc = PreformanceStrategy.Instance.deviceUniqueIdentifier + "-" + SystemInfo.deviceModel;

                if (SdkConector.g_strChannel == "galaxy")
                    request.m_uiPlatformID = (UInt32)PlatformID.PlatformID_Galaxy;
                else
                    request.m_uiPlatformID = (UInt32)PlatformID.PlatformID_Galaxy;

                request.m_strExtInfo = strExtInfo;

                // The sixth field is converted only for the JY SDK type when present;
                // Convert.ToUInt64 throws if it is not a number.
                if (SdkConector.g_nSDKType == (int)SDK_Type.SDK_JY && SDKInfo.Length > 5)
                    request.m_ullPlatformAccID = Convert.ToUInt64(SDKInfo[5]);
            }

            object[] param = new object[] { request };
            AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestVerifyToken, param);            
            ILog.Warn("SDKLogin End: "+request.ToString());
        }

        /// <summary>
        /// Packs the local version and server zone into one number. For example, version "105" and
        /// zone 3 give 105*10000+3 = 1050003. The zone is expected to stay below 10000 so the two
        /// parts don't overlap.
        /// </summary>
        UInt32 GetNewClientVersion()
        {
            int iLocalVer = int.Parse(InitServerConfig.LocalVersion);
            return (UInt32)(iLocalVer * 10000 + g_nServerZoneID);
        }

        /// <summary>
        /// Request for the desktop and editor path: it uses the name and password stored by
        /// StartLogin, a Windows OS value and the editor platform ID.
        /// </summary>
        void Login()
        {
            ILog.Warn("send msg to server!");

            CCSMsgRequestVerifyToken request = new CCSMsgRequestVerifyToken();
            request.m_uiClientVersion = GetNewClientVersion();
            request.m_strPlatformAccName = strName;
            request.m_strToken = strPws;
            request.m_uiOS = (UInt32)OS_Platform.OSPlatform_Windows;
            request.m_strMachineDesc = string.Empty;
            request.m_uiPlatformID = (UInt32)PlatformID.PlatformID_Edit;
            request.m_strExtInfo = string.Empty;
            object[] param = new object[]{ request };
            AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestVerifyToken,param);
        }

        /// <summary>
        /// 打招呼
        /// </summary>
        public void SendHello()
        {
            CSMsgRequestHello request = new CSMsgRequestHello();
            object[] param = new object[] { request };
            AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestHello, param);

        }

        /// <summary>
        /// Runs after the connect from StartLogin. A failed connect returns without clearing
        /// isLogin, so a later StartLogin returns early until StartLoginFiled or a close resets it.
        /// </summary>
        void OnConnectCallBackRet(bool bSuccess)
        {
            ILog.Warn("SDK OnConnectCallBackRet 1");
            if (!bSuccess)
            {
                return;
            }
            // The verify request is sent only when shDialogID is -1.
            if (SystemData.shDialogID == -1)
            {
                ILog.Warn("SDK OnConnectCallBackRet 2");
                if (SdkConector.g_useAndroidAndIos)
                {
                    // Only the UC and JY SDK types use the SDK token; other mobile SDKs and
                    // desktop fall back to Login.
                    if (SdkConector.g_nSDKType == (int)SDK_Type.SDK_UC || SdkConector.g_nSDKType == (int)SDK_Type.SDK_JY)
                    {
                        ILog.Warn("SDK OnConnectCallBackRet 3_1");
                        SDKLogin();
                    }
                    else
                    {
                        Login();
                    }
                }
                else
                {
                    Login();
                }
            }	
        }

        /// 掉线重连
        static void OnReConnectCallBackRet(bool bSuccess)
        {			
            if(!bSuccess)
            {
                return;
            }
            m_bIsReconnect = false;
            GameAllEx.Instance.SendSignMsg();
        }

        /// <summary>
        /// Sends a message over the shared socket. Message IDs listed in MsgIDMap first open the
        /// cooldown window with this packet, and that happens even if the send is then dropped. The
        /// send itself is skipped without error while IsSignCD is set or when there is no connected
        /// socket.
        /// </summary>
        public static void SendData(MessageKind iMsgID, Packet stMsg,OnMsgRetCallback retCallback)
        {
            if (GameAllEx.Instance.MsgIDMap.ContainsKey((int)iMsgID))
            {
                Mgr.UI.Active(FrameID.FRAME_MSGCDWINDOW, (int)iMsgID, true, eUIPrioType.Prio_Default);
                Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).InitMsgData(stMsg);
            }
            if (IsSignCD)
            {
                return;
            }
            if (mjfSorket == null || !mjfSorket.IsConnet())
            {
                ILog.Warn("Network is disconnected");
                return ;
            }
            mjfSorket.SendData(iMsgID, stMsg);
        }

        
        /// <summary>
        ///  进行重连
        /// </summary>
        public void SendReconnection()
        {
            // Raised before connecting so other code can tell a reconnect is in progress while
            // OnReConnectCallBackRet is pending.
            m_bIsReconnect = true;
            mjfSorket.ConnectServer(OnReConnectCallBackRet);
        }

        public void StartLoginFiled()
        {
            SystemData.isLogin = false;
        }

        public bool IsConnetServer()
        {
            if (mjfSorket == null)
                return false;
            return mjfSorket.IsConnet();
        }
    }

    /// <summary>
    /// Fixed-size ring buffer of received messages. One slot always stays empty to tell full from
    /// empty, so it holds at most 999 messages. Push only moves m_WriteIndex and Pop only moves
    /// m_ReadIndex.
    /// </summary>
    public class MsgRecvQueue
    {
        public const int MaxMsgNum = 1000;
        ReturnMsg[] m_MsgNode = new ReturnMsg[MaxMsgNum];
        volatile int m_ReadIndex = 0;
        volatile int m_WriteIndex = 0;
        public MsgRecvQueue()
        {
            
        }
        public int Count()
        {
            // Adding MaxMsgNum keeps the result non-negative after the write index wraps. For
            // example, write 2 and read 998 give (2+1000-998)%1000 = 4.
            return (m_WriteIndex + MaxMsgNum - m_ReadIndex) % MaxMsgNum;
        }
        public bool Push(ReturnMsg msg)
        {
            int writeIndex = (m_WriteIndex + 1) % MaxMsgNum;
            // Full when advancing would meet the read index; the message is then rejected and the
            // caller gets false.
            if (writeIndex == m_ReadIndex)
            {
                return false;
            }
            // The slot is filled before the write index is advanced, so Pop never reaches a slot
            // whose message has not been stored yet.
            m_MsgNode[m_WriteIndex] = msg;
            m_WriteIndex = writeIndex;
            return true;
        }
        public ReturnMsg Pop()
        {
            // Null signals an empty queue, not a stored null message.
            if (m_ReadIndex == m_WriteIndex)
            {
                return null;
            }
            int Index = m_ReadIndex;
            m_ReadIndex = (m_ReadIndex + 1) % MaxMsgNum;
            return m_MsgNode[Index];
        }
    }
    /// <summary>
    /// A received message ID paired with its payload buffer; the buffer comes back to BufferPool
    /// through Dispose.
    /// </summary>
    public class ReturnMsg
    {
        public int messageid;
        public byte[] bt;

        public ReturnMsg(int msg, byte[] bts)
        {
            messageid = msg;
            bt = bts;
        }

        public void Dispose()
        {
            // Passed by ref so the pool call can also act on the field itself.
            BufferPool.ReleaseBufferToPool(ref bt);
        }
    }
    
    /// <summary>
    /// Skill settings plus per-tick countdowns. Each base time is scaled by att_cd_xi/1000 and a
    /// speed factor into a *_temp counter, and UpdateAtCd then lowers the counters by one per call.
    /// </summary>
    [Serializable]
    public class RoleAttackBase
    {
        public int skill_id;
        /// <summary>
        /// Scale factor in thousandths applied to every timing; 50 turns 3000 into 150 ticks.
        /// </summary>
        public int att_cd_xi = 50;//攻击CD
        public float flyspeed;
        public int skill_lv;
        public AudioClip castSe = null;

        public string skill_type_tg = "0"; //模型控制 (1：子弹、2：爪击、3：生成物、4：盾)
        public int attack;

        public RoleAttackBase()
        {
            HoldTarget = 0;
            DisablePowerSkill = 0;
            CastCauseAfterImage = 0;
            CamEffectID = 0;
            BulFirePos = 0;
            BulHitTargetPos = 0;
            LuaSurpport = 0;
            ChannCount = 0;
            ShowSkillName = 0;
            SkillName = string.Empty;
            SummonID = 0;
            SummonPos = Vector3.zero;
            SummonLifeTime = 0;
            SummonBornEff = null;
            effid3 = 0;
            SummonBornType = 0;
        }

        public int HoldTarget
        {
            get;
            set;
        }

        public int DisablePowerSkill
        {
            get;
            set;
        }

        public int CastCauseAfterImage
        {
            get;
            set;
        }

        public float[] AfterImageInfo
        {
            get;
            set;
        }

        public float[] AfterImageColor
        {
            get;
            set;
        }

        public int CamEffectID
        {
            get;
            set;
        }

        public int BulFirePos
        {
            get;
            set;
        }

        public int BulHitTargetPos
        {
            get;
            set;
        }

        public byte LuaSurpport
        {
            get;
            set;
        }

        public bool isChuFa = false;
        public bool isDaduan = false;
        public byte pramcan1 = 1;
        public byte pramcan2 = 1;
        public byte pramcan3 = 1;
        public string pramcan4 = "1";
        public byte skill_type;
        public int unit_statues;
        public GameObject skill_tgob = null;
        public int spellEffType;  //释放目标 0--自己 1--敌方 2--友方 3--地面 4--鼠标 5--敌方怪物
        public string singBrackType;

        public string chanBrackType = string.Empty;//持续施法

        public int bindTarget = 0;
        public string shakeid = "0";

        public float att_far;
        public int attack_cd = 3000;
        public int sing_time = 2000;
        /// <summary>
        /// The negative starting values mean "already elapsed" until one of the Init methods sets
        /// real countdowns.
        /// </summary>
        public int attack_cd_temp = -3000;
        public int sing_time_temp = -3000;

        //交互相关
        public int target_tp = 1;//1.地面特效 2.vo
        public byte ChannCount { get; set; }//推波数
        public byte ShowSkillName { get; set; }//是否显示技能名
        public string SkillName { get; set; }//技能名
        public int SummonID { get; set; }//召唤Id
        public Vector3 SummonPos { get; set; }//召唤位置
        public int SummonLifeTime { get; set; }//召唤存在时间（小于1则和技能同生命周期）
        public List<string[]> SummonBornEff { get; set; }//召唤出生特效
        public byte SummonBornType { get; set; }//出生特效触发类型 0 生命周期创建及销毁
        public int effid3 { get; set; }//3
        public byte SummonProType { get; set; }//召唤物类型1 怪物 2普功 3僵尸

        public string[] LuaCon{ get; set; }//服务端脚本的关键字转发
        //战斗时间相关

        public List<string[]> attack_type;
        public GameObject objatttypeins = null;
        public int totalChanTime;
        public int chanTime;
        public int totalChanTime_temp = -300;
        public int chanTime_temp = -300;


        public List<string[]> firstEffs;
        public string firstAnimiName = string.Empty;
        public float firstAnimiSpeed = 1;
        public Transform firstPos;

        public float firstEff_times;

        public List<string[]> singEffFst;
        public string bulletType;
        public Vector3 bulletHight;
        public Transform singEffFst_pos;
        public GameObject singEff;
        public Transform singPos;
        public string singAnimiName = string.Empty;
        public float singAnimiSpeed = 1;
        public float singEff_times;

        public List<string[]> eff_bindtargets;
        public string strBindTargetSE;
        public byte eff_hit_isloop;
        
        public List<string[]> eff_attack_hits;
        public byte eff_attack_hit_isloop;
        
        public List<string[]> skillLoopAttackEffect;
        public string skillLoopAttack = string.Empty;
        public float skillLoopAttackSpeed = 1;

        public string attackAnimiName = "attack";
        public float attackAnimiSpeed = 1;

        public string eff_hit_pos = "BODY";

        public int addpow;
        //攻击偏移
        public int off_x;
        public int off_y;

        public int eff1;
        public int eff2;
        //序列特效
        public int efflv1;
        public EffectStatues effst1;
        public EffectStatues effst2;

        public string se1;
        public string se2;
        public string se3;

        public bool needSaveTarget;
        private Vector3 m_nCloseCamera;
        private int[] m_arySlowCamera;

        public int m_ParentSkillID = 0;//上级技能ID
        public string[][] m_StartBindTargetEffect = null;//开始绑定到目标上的特效

        /// <summary>
        /// Calls Init with a factor of 1, which scales every counter.
        /// </summary>
        void Start()
        {
            Init(1);
        }

        /// <summary>
        /// Gives the same results as Init(1): the integer division by 1000 happens first in both.
        /// </summary>
        public void Init1()
        {
            attack_cd_temp = (attack_cd * att_cd_xi / 1000);
            sing_time_temp = (sing_time * att_cd_xi / 1000);
            totalChanTime_temp = (totalChanTime * att_cd_xi / 1000);
            chanTime_temp = (chanTime * att_cd_xi / 1000);
            isDaduan = false;
        }
        public void Init(float sulv)
        {
            // The integer product is divided by 1000 before the float factor, so the fraction is
            // lost early. For example, 3000*50/1000 = 150, then 150*0.5 = 75, while 30*50/1000 = 1
            // keeps only a whole tick.
            attack_cd_temp = (int)(attack_cd * att_cd_xi / 1000 * sulv);
            sing_time_temp = (int)(sing_time * att_cd_xi / 1000 * sulv);
            totalChanTime_temp = (int)(totalChanTime * att_cd_xi / 1000 * sulv);
            chanTime_temp = (int)(chanTime * att_cd_xi / 1000 * sulv);
            isDaduan = false;
        }
        /// <summary>
        /// Resets only the channel countdowns, leaving the attack and sing timers as they are, for
        /// repeated channel cycles.
        /// </summary>
        public void InitLoop(float sulv)
        {
            totalChanTime_temp = (int)(totalChanTime * att_cd_xi / 1000 * sulv);
            chanTime_temp = (int)(chanTime * att_cd_xi / 1000 * sulv);
        }

        /// <summary>
        /// Called once per tick. The attack and sing counters always drop. Channel counters start
        /// to drop only after the sing time has reached zero. The total channel counter stops at
        /// -1, while chanTime_temp keeps going negative.
        /// </summary>
        public void UpdateAtCd()
        {
            attack_cd_temp--;
            sing_time_temp--;
            if (sing_time_temp <= 0)
            {
                if (totalChanTime_temp >= 0)
                {
                    totalChanTime_temp--;
                }
                chanTime_temp--;
            }
        }

        public int GetAttackTime()
        {
            return attack_cd_temp;
        }

        public int GetSingTime()
        {
            return sing_time_temp;
        }

        public int GetTotalChanTimetemp()
        {
            return totalChanTime_temp;
        }

        public int GetChanTimeTemp()
        {
            return chanTime_temp;
        }

        /// <summary>
        /// Unlike Init, this uses no speed factor: chanTime 2000 with att_cd_xi 50 gives 100.
        /// </summary>
        public void InitChanTime()
        {
            chanTime_temp = chanTime * att_cd_xi / 1000;
        }

        /// <summary>
        /// The factor is applied before dividing by 1000, so less is lost to rounding than in Init.
        /// With attack_cd 3000, att_cd_xi 50 and sulv 0.5, the result is 75. This only returns the
        /// value and does not change the stored counters.
        /// </summary>
        public int GetAttCdXi(float sulv)
        {
            return (int)(attack_cd * att_cd_xi * sulv / 1000);
        }

        public int GetSingTimeXi(float sulv)
        {
            return (int)(sing_time * att_cd_xi * sulv / 1000);
        }

        public Vector3 GetCloseCamera()
        {
            return m_nCloseCamera;
        }

        public void SetCloseCamera(Vector3 n)
        {
            m_nCloseCamera = n;
        }

        /// <summary>
        /// Element 0 is returned and element 1 goes out as the stay time. An array that is null or
        /// shorter than two gives 0 for both.
        /// </summary>
        public int GetSlowCamera(out int nStayT)
        {
            nStayT = 0;
            if (m_arySlowCamera != null && m_arySlowCamera.Length >=2)
            {
                nStayT = m_arySlowCamera[1];
                return m_arySlowCamera[0];
            }

            return 0;
        }

        /// <summary>
        /// Keeps the caller's array reference; GetSlowCamera reads only its first two elements.
        /// </summary>
        public void SetSlowCamera(int[] nSlowCamera)
        {
            m_arySlowCamera = nSlowCamera;
        }
    }
}
