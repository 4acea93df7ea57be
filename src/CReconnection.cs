/*
 * Drives the reconnect dialog: once the panel is shown, its per-frame Update sends a reconnect
 * request at once and again every 10 real-time seconds. After three requests and a further 10
 * seconds without success, it stops, shows the Retry option, hides the spinner and tips, and stops
 * the reconnect music. Retry starts a new cycle, Exit goes to the login scene, and ReconnectionOK
 * ends the wait. Opening the panel (ShowUI) can start a battle screen lock, and Close releases it
 * under the same scene check.
 */
using UnityEngine;
using System;
using Games.GlobeDefine;

internal class CReconnection : UIBasePanel
{
    #region Memeber
    public static CReconnection _Script;
    public GameObject m_UIView;
    public UI_ReLoadingUI m_UIinfo;
    /// <summary>
    /// Real-time timestamp of the last reconnect request; Update measures the 10-second interval
    /// from it.
    /// </summary>
    private float fTimeTemp;
    private float fSec = 10f;
    private bool bStartTime = true;
    /// <summary>
    /// Count of requests sent in the current cycle; zero makes the next Update send one at once.
    /// </summary>
    public int nReconnectionNum = 0;
    #endregion

    public CReconnection(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        _Script = this;        
    }

    public override void Active(object arg)
    {
        // The global reconnect flag is cleared before base activation runs.
        UnitySystemConf.GameBaseAll.m_bIsReconnect = false;        
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must run before ShowUI, which reads m_UIinfo filled in by Initialization.
        Creat();
        base.ActiveComplete();
        ShowUI();        
        fTimeTemp = Time.realtimeSinceStartup;
        bStartTime = true;
        // Zeroing the count makes the first Update send attempt one without waiting for the timer.
        nReconnectionNum = 0;
    }

    public void Creat()
    {
        // Initialization runs only while BeCreate is false, so listeners and music are not set up
        // twice.
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
    }
    protected BetterMain baseBt = null;
    private GameObject musicobj;
    private string musicname = string.Empty;
    private void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_ReLoadingUI>();
        m_UIinfo.transform.localPosition = new Vector3(0.0f, 0.0f, -2000.0f);
        UIEventListener.Get(m_UIinfo.m_Button_Retry).onClick = Retry;
        UIEventListener.Get(m_UIinfo.m_Button_Exit).onClick = Exit;

        musicname = MusicPlayer.GetGameMusicName(MusicPlayer.MuscicType.MT_RECONNECT);
        if (!string.IsNullOrEmpty(musicname) && musicobj == null)
        {
            musicobj = MusicPlayer.StartPlayMusic(musicname, false, 1.0f, true);
        }

        m_UIinfo.m_Waiting.SetActive(false);
        m_UIinfo.m_Exit.SetActive(false);
        m_UIinfo.m_Retry.SetActive(false);
        //重新设定，重连提示信息
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("ConnectingRetryTip");
        if (!element.GetError())
        {
            //由于表格中的｜是由文本编辑器添加的，导致和文本中的换行符号不匹配，所以需要替换
            this.m_UIinfo.m_Label_RetryTip.text = element.m_Name.Replace("/n", "\n");
        }

        // The BetterMain found on the "GameController" object is cached here and used only to lock
        // and unlock the battle screen.
        if (baseBt == null && GameObject.FindGameObjectWithTag("GameController") != null)
        {
            baseBt = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetterMain>();
        }
    }

    public void ReconnectionOK()
    {
        nReconnectionNum = 0;
        bStartTime = false;
        Close();
    }

    private void SendReconnection()
    {
        nReconnectionNum++;
        GameAllEx.Instance.SendReconnection();
    }

    private void Retry(GameObject go)
    {
        // Zeroing gives the player a fresh three-attempt cycle, and this send is its first attempt.
        nReconnectionNum = 0;
        fTimeTemp = Time.realtimeSinceStartup;
        SendReconnection();
        m_UIinfo.m_Retry.SetActive(false);
        m_UIinfo.m_Sprite_juhua.gameObject.SetActive(true);
        m_UIinfo.m_Label_Tips.gameObject.SetActive(true);
        bStartTime = true;

        if (!string.IsNullOrEmpty(musicname) && musicobj == null)
        {
            musicobj = MusicPlayer.StartPlayMusic(musicname, false, 1.0f, true);
        }
    }
    private void Exit(GameObject go)
    {
        GameAllEx.Instance.GotoLoginScene();         
        Close();
    }

    private void ShowUI()
    {
        UIButton retryButton = m_UIinfo.m_Button_Retry.GetComponent<UIButton>();
        if (retryButton != null)
        {
            // Retry stays disabled in battle, newbie battle and the none scene type, so in those
            // scenes the player can only exit.
            bool bIsGrey = (UISceneLoading.Instance.m_SceneType == SceneType.battle || UISceneLoading.Instance.m_SceneType == SceneType.none || UISceneLoading.Instance.m_SceneType == SceneType.newbieBattle);
            retryButton.isEnabled = !bIsGrey;
        }
        m_UIinfo.m_Retry.SetActive(false);
        if (UISceneLoading.Instance.m_SceneType == SceneType.battle 
            && baseBt)
        {
            // Paired with endTutorilLockScr in Close, which checks the same scene type and baseBt.
            baseBt.startTutorilLockScr();
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }
    public void Close()
    {
        // This repeats the ShowUI condition so that each screen lock started there is released.
        if (UISceneLoading.Instance.m_SceneType == SceneType.battle
            && baseBt)
        {
            baseBt.endTutorilLockScr();
        }
        if (musicobj!=null)
            MusicPlayer.DestoryMusic(musicobj);
        DeActive();
    }
    public override void Update()
    {
        // This is true right after activation or a successful reconnect; SendReconnection raises
        // the count to 1, so this fires once per cycle.
        if (nReconnectionNum == 0)
        {
            fTimeTemp = Time.realtimeSinceStartup;
            SendReconnection();
        }
        if (bStartTime)
        {
            if (Time.realtimeSinceStartup - fTimeTemp > fSec)
            {
                fTimeTemp = Time.realtimeSinceStartup;
                // With a 10-second interval, requests go out at about 0s, 10s and 20s; at about
                // 30s the count is 3 and the dialog gives up here.
                if (nReconnectionNum == 3)
                {
                    bStartTime = false;
                    m_UIinfo.m_Retry.SetActive(true);
                    m_UIinfo.m_Sprite_juhua.gameObject.SetActive(false);
                    m_UIinfo.m_Label_Tips.gameObject.SetActive(false);

                    if (musicobj != null)
                        MusicPlayer.DestoryMusic(musicobj);
					
                    return;
                }
                // An open socket is closed before the next request is sent.
                if (UnitySystemConf.GameBaseAll.mjfSorket.IsConnet())
                {
                    UnitySystemConf.GameBaseAll.mjfSorket.Closed();
                }
                SendReconnection();
            }
        }
    }
}
