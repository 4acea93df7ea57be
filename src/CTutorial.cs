/*
 * Runs a table-driven tutorial as a static state machine. s_TurtorID and s_TurtorSubID select a
 * CData_Tutorial_Element row, and its m_fnshop value picks how the step is shown: focus on a
 * control, talk, timed wait, panel popup or arrow. Begin or StartGuide load a row and call
 * CheckGuideNext, which may complete some steps itself before activating the focus frame and
 * dispatching through NextStep. Button clicks, talk callbacks, battle tips, the FrameUpdate timer
 * and SkipCurStep complete a step through DoneCurStep, then re-run CheckGuide and CheckGuideNext
 * to advance. Progress is kept in SystemGlobal.s_TutorIDS and in the byte m_ucRookieStep, which is
 * sent to the server with C2SReqSaveRookieStep; 255 means the tutorial is finished.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;
using UnityEngine;
using System.Collections;
using System.Globalization;

public class CTutorial
{
        /// <summary>
        /// GuideStart splits this on ';'; when a row's first two args equal the two parts,
        /// CTutorialFocus.specialState is set, and Quit clears it again.
        /// </summary>
        public static string mapFrameSpecial = "MapFrame;Flag";
    /// <summary>
    /// These values are compared with the third m_condition entry of TC_EnterBattle rows in
    /// CheckBattleGuide.
    /// </summary>
    public enum TutorialFightOp
    {
        FOP_SkillBtn = 1,
        FOP_BattleShield,
        FOP_AutoFight,
        FOP_GunSkill,
    }
    /// <summary>
    /// A row's m_condition[0] holds one of these values as text; the later entries are parameters
    /// whose meaning depends on it, e.g. the player level for TC_LevelUP or a prerequisite guide id
    /// for TC_PreGuide.
    /// </summary>
    public enum OnTutorCondition
    {
        TC_MainCity = 1,
        TC_LevelUP,
        TC_GamePart,//章节解锁
        TC_FirstGameOver,
        TC_PhysicalPower,
        TC_GuideFight,//引导战斗
        TC_PreGuide,
        TC_MainRoleStar,
        TC_EnterBattle,
        TC_MapFrame,
        TC_Task,//任务表
    }

    public enum ShowCondition
    {
        SC_Time = 1,
    }

    /// <summary>
    /// Current guide id and step number; together they key every GetValue_ByIDAndsubID lookup, and
    /// steps are numbered from 1.
    /// </summary>
    static int s_TurtorID = 0;
    static int s_TurtorSubID = 0;
    /// <summary>
    /// Set by Begin and StartGuide and cleared by Quit; the click, talk and timer handlers do
    /// nothing while it is false.
    /// </summary>
    public static bool s_IsActive = false;
    /// <summary>
    /// Cached row for the current step, replaced only when a lookup succeeds; after DoneCurStep
    /// moves the ids it holds the old row until CheckGuide reloads it.
    /// </summary>
    static CData_Tutorial_Element s_cfg = null;
    /// <summary>
    /// Owner of the screen lock used by paused steps; StartGuide callers may pass null, and every
    /// lock call is skipped then.
    /// </summary>
    static BetterMain s_bm = null;
    /// <summary>
    /// Countdown in seconds for wait steps (m_fnshop 3), decremented by FrameUpdate; zero or less
    /// means no wait is running.
    /// </summary>
    static float s_fWaitSec = 0.0f;
    public static int barid = 101;
    public static int signid = 105;

    /// <summary>
    /// Comma-separated panel names that IsShowMapOrCity compares with args[0] of the current row.
    /// </summary>
    public static string guideOnMapOrCity = "UI_AchievementLvUp,UI_TreasureDrop";
    public static string guidecityPanel = "UI_CityMain";
    public static string guidemapPanel = "MapFrame";
    public static string guidePoster = "UI_Poster";
    public static string guideHerohead = "UI_SelHeroHead";

    #region 外部判断接口
    public static int GetGuideId()
    {
        return s_TurtorID;
    }
    public static int GetStepId()
    {
        return s_TurtorSubID;
    }
    /// <summary>
    /// Compares only the guide id, not the step or the active flag.
    /// </summary>
    public static bool InNeedGuide(int guideid)
    {
        if (guideid == s_TurtorID)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Needs at least three args, the first being "UI_herolist", in the cached row.
    /// </summary>
    public static bool IsRefreshHeroList()
    {
        if (s_cfg != null && s_cfg.m_args.Length > 2 && s_cfg.m_args[0].Equals("UI_herolist"))
        {
            return true;
        }
        return false;
    }
    public static bool IsCanGuideSkillButtonUp()
    {
        if (s_cfg != null && s_cfg.m_args.Length > 1 && s_cfg.m_args[0].Equals("UI_HeroSkills"))
        {//技能升级
            // Guidance is allowed only once the main hero's first skill level is above 1.
            if (UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroSkills[0] > 1)
                return true;
            else
                return false;
        }
        return false;
    }
    /// <summary>
    /// NextStep's popup branch goes ahead when this returns false, i.e. when the business activity
    /// panel reports no sign-in.
    /// </summary>
    public static bool IsCanGuideSign()
    {
        CBusAct panel = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);
        return panel.CheckIsSigned();
    }
    /// <summary>
    /// Scans every row for a TC_GamePart condition whose second entry equals the current world-map
    /// pass id and whose third is 1, and returns the first such row's m_ID in enumeration order, or
    /// -1.
    /// </summary>
    public static int BattleCanGuide()
    {
        CData_Tutorial Instance = CData_Tutorial.GetInstance();
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> item in Instance.GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> stage in item.Value)
            {
                if (stage.Value.m_condition.Length > 2 && int.Parse(stage.Value.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_GamePart))
                {
                    if (int.Parse(stage.Value.m_condition[1]) == Mgr.Prop.WorldMap.m_passID &&
                    int.Parse(stage.Value.m_condition[2]) == 1)
                    {
                        return stage.Value.m_ID;
                    }
                }
            }
        }
        return -1;
    }
    public static bool IsShowMapOrCity(string name)
    {
        // Reads the table directly for the current ids rather than using s_cfg, so it reflects ids
        // moved by DoneCurStep before CheckGuide has reloaded the row.
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && cfg.m_args.Length > 0)
        {
            string[] words = guideOnMapOrCity.Split(',');
            foreach (string word in words)
            {
                if (cfg.m_args[0].Equals(word))
                {
                    return true;
                }
            }
        }
        return false;
    }
    public static bool IsEqucalGuideName(string name)
    {
        // Aligns the current id with the saved progress: if they are equal, that guide is done and
        // the next id starts at step 1; if no id was set yet (0), the saved step is adopted. E.g.
        // saved 3 and current 3 gives guide 4, step 1.
        if (UnitySystemConf.SystemData.m_ucRookieStep == s_TurtorID)//第一步骤启动
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }
        else if (s_TurtorID == 0)
        {
            s_TurtorID = UnitySystemConf.SystemData.m_ucRookieStep;
        }
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && cfg.m_args.Length > 0)
        {
            // Popup steps are started by the opened frame's own event, so a name match never
            // starts them here.
            if (cfg.m_fnshop == 4)//需触发所开界面的事件
            {
                return false;
            }
            // Requires that the row targets this frame name, that the frame is found open, and
            // that the row passes CheckGuide's condition gate.
            if (cfg.m_args[0].Equals(name)  && CTutorialFocus.findBaseFrame(name))
            {
                return CheckGuide();
            }
        }


        return false;
    }
    /// <summary>
    /// True when any TC_LevelUP row names the player's current level and has m_showcity 2;
    /// LvlupToCityGuide is the same test for m_showcity 1 and a given level.
    /// </summary>
    public static  bool CheckNeedToCity()
    {//主动去引导数据表里具备地图游戏的流畅数据 
        CData_Tutorial Instance = CData_Tutorial.GetInstance();
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> item in Instance.GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> stage in item.Value)
            {
                if (stage.Value.m_condition.Length > 1 && int.Parse(stage.Value.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_LevelUP) && int.Parse(stage.Value.m_condition[1]) == UnitySystemConf.SystemData.m_ucLevel && stage.Value.m_showcity == 2)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public static bool CheckGuide()
    {//step用于当前界面由哪个ID进行引导
        // Same skip-past-saved-guide step as in IsEqucalGuideName, so a finished guide is never
        // replayed.
        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)//第一步骤启动
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (cfg.GetError())
        {
            return false;
        }
        // s_cfg is replaced before the condition checks, so even when this returns false the new
        // row is cached for IsGuideInCity, IsGuideInMap and the event handlers.
        s_cfg = cfg;
        if (s_cfg != null && s_cfg.m_condition.Length > 1)
        {
            // TC_PreGuide passes when the prerequisite guide in condition[1] has an s_TutorIDS
            // entry or is not above the saved step; e.g. "7,3" passes once guide 3 has been
            // recorded or m_ucRookieStep is at least 3.
            if (int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_PreGuide))
            {
                if (SystemGlobal.s_TutorIDS.ContainsKey(int.Parse(s_cfg.m_condition[1])) || int.Parse(s_cfg.m_condition[1]) <= UnitySystemConf.SystemData.m_ucRookieStep)
                {
                    return true;
                }
                return false;
            }
            if (int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_GamePart))
            {
                return CheckIsDoneCondition();
            }
            if (int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_LevelUP))
            {
                if (s_cfg.m_showcity == 2)
                {
                    return true;
                }
                return false;
            }
            // TC_MainRoleStar, TC_Task and three-entry TC_EnterBattle rows are never started
            // through this gate; CheckBattleGuide and the battle code find battle rows instead.
            if (int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_MainRoleStar))
            {
                return false;
            }
            if (int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_Task))
            {
                return false;
            }
            if (s_cfg.m_condition.Length > 2 && int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_EnterBattle))
            {
                return false;
            }
        }
        // Rows with fewer than two condition entries, or with any other condition type, pass.
        return true;
    }
    /// <summary>
    /// Starts talk steps with no condition, and popup steps, without searching for an anchor
    /// control and without running CheckGuide first.
    /// </summary>
    public static void StartTalkOrOpenPanelGuide()
    {
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError())
        {
			if (cfg.m_fnshop == 4 || (cfg.m_fnshop == 2 && cfg.m_condition.Length == 0))
            {//不用检索显示的位置
                StartGuide(s_TurtorID, s_TurtorSubID, null);
            }
        }
    }
    public static void MapOrCityFrameOpenPanel(bool iscity = false)
    {
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && cfg != null)
        {
            if (cfg.m_args.Length > 0)
            {
                // The frame lists below differ only in which chat frame they name: FRAME_CHATACT
                // when it is active, FRAME_CHATMININEW otherwise.
                bool isShowChartWin = Mgr.UI.Actived(FrameID.FRAME_CHATACT);
                    switch (cfg.m_args[0])
                    {
                        case "UI_AchievementLvUp":
                            if (!iscity)
                            {
                                if (isShowChartWin)
                                    Mgr.UI.DeActiveAll(new FrameID[] { FrameID.MAP_FRAME, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_ECTYPEMENU, FrameID.FRAME_CHATACT });
                                else
                                    Mgr.UI.DeActiveAll(new FrameID[] { FrameID.MAP_FRAME, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_ECTYPEMENU, FrameID.FRAME_CHATMININEW });

                            }
                            else
                            {
                                if (isShowChartWin)
                                    Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATACT });
                                else
                                    Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATMININEW });
                            }
                            break;
                        // For UI_CityMain nothing is changed on the map; only the city variant
                        // calls DeActiveAll.
                        case "UI_CityMain":
                            if (iscity)
                            {
                                if (isShowChartWin)
                                    Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATACT });
                                else
                                    Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATMININEW });
                            }
                            break;
                    }
 
            }
            // After the panels are arranged, talk and popup steps start directly if the row passes
            // CheckGuide.
            if (cfg.m_fnshop == 4 || cfg.m_fnshop == 2)
            {
                if (CheckGuide())
                {
                    StartGuide(s_TurtorID, s_TurtorSubID, null);
                }
            }
        }
    }
    public static bool IsGuideInCity()
    {
        if (IsFinishGuide())
        {
            return false;
        }
        // Uses the cached row, so it answers for the step last loaded by CheckGuide, Begin or
        // StartGuide.
        if (s_cfg != null && s_cfg.m_args.Length > 0 && s_cfg.m_args[0].Equals(guidecityPanel))
        {
            return true;
        }
        return false;
    }
    public static bool IsGuideInMap()
    {
        if (IsFinishGuide())
        {
            return false;
        }
        // With no row loaded yet, the map is treated as the place to guide the player to the first
        // level.
        if (s_cfg == null)
        {
            return true;//前往第一关卡
        }
        if (s_cfg != null && s_cfg.m_args.Length > 0 && s_cfg.m_args[0].Equals(guidemapPanel))
        {
            return true;
        }
        return false;
    }

    public static void EnterCityFrameGuide()
    {
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && cfg != null)
        {
            // Same start path as in MapOrCityFrameOpenPanel, without rearranging panels.
            if (cfg.m_fnshop == 4 || cfg.m_fnshop == 2)
            {
                if (CheckGuide())
                {
                    StartGuide(s_TurtorID, s_TurtorSubID, null);
                }
            }
        }
    }
    public static bool LvlupToCityGuide(int lvl)
    {
        CData_Tutorial Instance = CData_Tutorial.GetInstance();
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> item in Instance.GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> stage in item.Value)
            {
                if (stage.Value.m_condition.Length > 1 && int.Parse(stage.Value.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_LevelUP) && int.Parse(stage.Value.m_condition[1]) == lvl && stage.Value.m_showcity == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Only TC_GamePart rows can pass: true when the world map reports the level in condition[1] as
    /// unlocked. Any other condition returns false, which also stops popup steps in NextStep.
    /// </summary>
    public static bool CheckIsDoneCondition()
    {
        if (s_cfg != null && s_cfg.m_condition.Length > 1 && int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_GamePart))
        {
			if (Mgr.Prop.WorldMap.GetEctypeBeUnlock(int.Parse(s_cfg.m_condition[1])))
            {
				return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the outer guide id, not the row's m_ID, of the first row whose condition type and
    /// second entry match, or -1; conValue defaults to 0.
    /// </summary>
    public static int GetIdByCondition(OnTutorCondition condition, int conValue = 0)
    {
        CData_Tutorial Instance = CData_Tutorial.GetInstance();
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> item in Instance.GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> stage in item.Value)
            {
                if (stage.Value.m_condition.Length > 1 && int.Parse(stage.Value.m_condition[0]) == (int)(condition) && int.Parse(stage.Value.m_condition[1]) == conValue)
                {
                    return item.Key;
                }
            }
        }
        return -1;
    }
    public static bool IsFinishGuide()
    {
        // m_ucRookieStep is a byte, so only 255, its largest value, passes this test.
        if (UnitySystemConf.SystemData.m_ucRookieStep >= 255)
        {
            return true;
        }
        return false;
    }

    #region 内部方法
    // 开始
    public static bool Begin(int tid, BetterMain bm)
    {
        // Begin does not run CheckGuide's condition gate; it loads the row and goes straight to
        // CheckGuideNext, returning false only when the tutorial is finished or the row is
        // missing.
        if (IsFinishGuide())//玩家已经完成新手引导 则不在进行新手引导
        {
            return false;
        }
        s_TurtorID = tid;
        s_TurtorSubID = 1;
        s_IsActive = true;
        s_bm = bm;
        s_fWaitSec = 0.0f;
        // E.g. tid 5 with saved step 5 starts guide 6 at step 1.
        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)//第一个步骤已经启动
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (cfg.GetError())
        {
            return false;
        }
        s_cfg = cfg;
        CheckGuideNext();
        return true;
    }
    //直接开始
    public static void StartGuide(int tid, int subId, BetterMain bm)
    {
        if (IsFinishGuide())//玩家已经完成新手引导 则不在进行新手引导
        {
            return;
        }
        s_TurtorID = tid;
        // Step 0 is treated as 1, since the table numbers steps from 1.
        if (subId == 0)
        {
            subId = 1;
        }
        s_TurtorSubID = subId;
        s_IsActive = true;
        s_bm = bm;
        s_fWaitSec = 0.0f;
        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)//第一个步骤已经启动
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (cfg.GetError())
        {
            return;
        }
        s_cfg = cfg;
        CheckGuideNext();
    }

    // 下一步
    private static bool NextStep()
    {
        // bWasInTutorial is whether an earlier paused step still holds the lock, which the else
        // branch ends when this step has no pause.
        bool bWasInTutorial = s_bm != null && s_bm.m_bTutorilLockScr;
        // A positive m_pause locks the screen for the step; Quit, SkipCurStep and the click and
        // talk handlers unlock it again.
        if (s_cfg.m_pause > 0)
        {
            if (s_bm != null)
            {
                s_bm.startTutorilLockScr();
            }
        }
        else
        {
            if (s_bm != null && bWasInTutorial)
            {
                s_bm.endTutorilLockScr();
            }
        }
        
        // Returns false when a step cannot be shown, and CheckGuideNext then calls Quit(true).
        if (s_cfg.m_fnshop == 1)//普通指导
        {
            // A delayed step (m_condition1 "1,seconds") starts ShowGuide only if the target frame
            // is open; otherwise progress is still sent and false is returned. Any other
            // m_condition1 with two or more entries falls through to the false at the end.
            if (s_cfg.m_condition1.Length > 1)
            {
                if (int.Parse(s_cfg.m_condition1[0]) == 1)//延时引导
                {
                    if (CTutorialFocus.findBaseFrame(s_cfg.m_args[0]))
                    {
                        Mgr.Instance.StartCoroutine(ShowGuide());
                        return true;
                    }
                    SendTutorialMsg();
                    return false;
                }
            }
            else
            {
                // Immediate focus needs at least a frame name and a control in args.
                if (s_cfg.m_args.Length < 2)
                {
                    return false;
                }
                if (!GuideStart())
                {
                    return false;
                }
                return true;
            }

        }
        else if (s_cfg.m_fnshop == 2 )//谈话引导
        {
            if (s_cfg.m_args.Length < 1)
            {
                return false;
            }
            // Talk steps are dropped once a fight has started, unless the row's condition is
            // TC_EnterBattle.
            if (s_cfg.m_condition.Length > 0)
            {
                if (int.Parse(s_cfg.m_condition[0]) != (int)(CTutorial.OnTutorCondition.TC_EnterBattle) && GameAllEx.isStartFight)//游戏开始时停止引导
                {
                    return false;
                }
            }
            else if (GameAllEx.isStartFight)
            {
                return false;
            }
            // The talk id is args[1] when there are two or more args, else args[0]; OnTalkFinish
            // uses the same rule to match the finished talk.
            int talkId = 0;
            if (s_cfg.m_args.Length > 1)
            {
                talkId = int.Parse(s_cfg.m_args[1]);
				// With two args and the city panel as target, the talk waits until that panel is
				// open.
				if (s_cfg.m_args[0].Equals(guidecityPanel) && !CTutorialFocus.findBaseFrame(s_cfg.m_args[0]))
				{//该界面并未打开
					return false;
				}
            }
            else
            {
                talkId = int.Parse(s_cfg.m_args[0]);
            }
            CTutorialFocus.GetInstance().m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
            // OnTalkFinish is passed as the callback; it completes the step when ShowTalk reports
            // this talk id.
            if (!ShowTalk.Instance.Start(talkId, OnTalkFinish))
            {
                return false;
            }
            CTutorialFocus.GetInstance().PlayTalkSound(s_cfg.m_Showvoice);
            return true;
        }
        else if (s_cfg.m_fnshop == 3 )//等待引导
        {
            if (s_cfg.m_args.Length < 1)
            {
                return false;
            }
            // Parsed with the invariant culture so "1.5" reads the same in every locale; values
            // below 0.5 are raised to 0.5, so "0.2" waits 0.5 s and FrameUpdate always starts from
            // a positive timer.
            s_fWaitSec = float.Parse(s_cfg.m_args[0], CultureInfo.InvariantCulture);
            if (s_fWaitSec < 0.5f)
            {
                s_fWaitSec = 0.5f;
            }
            if (s_cfg.m_skip.Length > 0)
            {
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
            }
            return true;
        }
        else if (s_cfg.m_fnshop == 4)//面板弹出展示引导
        {
            if (s_cfg.m_args.Length < 0)
            {
                return false;
            }
            // Popup steps need a satisfied TC_GamePart condition, see CheckIsDoneCondition.
            if (!CheckIsDoneCondition())
            {
                return false;
            }
			// Goes ahead when the panel reports no sign-in or TutorOpenFrame succeeds, then
			// completes the step at once and, if the next row passes CheckGuide, continues through
			// CheckGuideNext; true is returned even when that next row is held back.
			if (!IsCanGuideSign() || CTutorialFocus.TutorOpenFrame(s_cfg.m_args[0]))
			{
				if (s_cfg.m_skip.Length > 0)
				{
					CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
				}
				DoneCurStep();
				if (CheckGuide())
				{
					// Poster targets also get their GuideShow call before the next step is
					// dispatched.
					if (s_cfg.m_args[0].Equals(guidePoster))
					{
						UI_Poster panel = Mgr.UI.GetPanel<UI_Poster>(FrameID.FRAME_POSTER);
						panel.GuideShow();
					}
					CheckGuideNext();
				}
				return true;
			}
			return false;
        }
        else if (s_cfg.m_fnshop == 5)//箭头指示
        {
            if (s_cfg.m_args.Length < 2)
            {
                return false;
            }
            if (!GuideStart())
            {
                return false;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Searches TC_EnterBattle rows whose third entry equals op. For the current pass id, skill
    /// rows match only the expected skill, while auto-fight and shield rows match at once; a row
    /// whose second entry is 0 is returned for its op without the pass-id or skill checks. Returns
    /// m_ID or -1.
    /// </summary>
    public static int CheckBattleGuide(TutorialFightOp op, int heroId, int skillid = -1)
    {
        CData_Tutorial Instance = CData_Tutorial.GetInstance();
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> item in Instance.GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> stage in item.Value)
            {
                if (stage.Value.m_condition.Length > 2 && int.Parse(stage.Value.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_EnterBattle) && (int)(op) == int.Parse(stage.Value.m_condition[2]))
                {
                    if (int.Parse(stage.Value.m_condition[1]) == Mgr.Prop.WorldMap.m_passID)//关卡
                    {
                        if (op == TutorialFightOp.FOP_SkillBtn)//技能引导
                        {
                            int skillId = 0;
                            // For the main hero with two or more args, hero id 1 expects args[0]
                            // and any other main hero args[1]; e.g. args "101,201" expects 101 for
                            // hero 1.
                            if (heroId == Data_HeroProperty.MainHeroID && stage.Value.m_args.Length > 1)
                            {
                                if (heroId == 1)
                                {
                                    skillId = int.Parse(stage.Value.m_args[0]);
                                }
                                else
                                {
                                    skillId = int.Parse(stage.Value.m_args[1]);
                                }
                            }
                            if (heroId == 8) //机关枪
                            {
                                skillId = int.Parse(stage.Value.m_args[0]);
                            }
                            if (heroId == 31)//箭塔
                            {
                                skillId = int.Parse(stage.Value.m_args[0]);
                            }
                            if (heroId == 16)//激光
                            {
                                skillId = int.Parse(stage.Value.m_args[0]);
                            }
                            // skillId stays 0 for heroes not listed above, so the default skillid
                            // of -1 never matches here.
                            if (skillId == skillid)
                            {
                                return stage.Value.m_ID;
                            }
                        }
                        else if (op == TutorialFightOp.FOP_AutoFight || op == TutorialFightOp.FOP_BattleShield)//自动战斗引导
                        {
                            return stage.Value.m_ID;
                        }
                    }
                    if (int.Parse(stage.Value.m_condition[1]) == 0)
                    {//进入游戏关卡
                        return stage.Value.m_ID;
                    }
                }
            }
        }
        return -1;
    }
    // 检查是否进入下一步
    private static void CheckGuideNext()
    {
		if (s_cfg.m_args.Length > 2 && s_cfg.m_args[1].Equals(guideHerohead))
		{
			SelHeroFrame panel = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
			if (!panel.CanGuideHero())
			{
				DoneCurStep();
				if (!CheckGuide())
				{
					Quit(false);
					return;
				}
			}
		}
        if (s_cfg.m_condition.Length > 2 && int.Parse(s_cfg.m_condition[0]) == (int)(CTutorial.OnTutorCondition.TC_EnterBattle) && int.Parse(s_cfg.m_condition[1]) == Mgr.Prop.WorldMap.m_passID
            && int.Parse(s_cfg.m_condition[2]) == 1)
        {
            DoneCurStep();
            if (!CheckGuide())
            {
                Quit(false);
                return;
            }
        }

        // The focus frame is activated before NextStep so that the focus and talk calls made there
        // have their UI available.
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
        if (!NextStep())
        {
            Quit(true);
        }
    }
    /// <summary>
    /// Runs on Mgr.Instance and waits m_condition1[1] seconds; s_cfg is read again after each wait,
    /// so a step change during the delay changes what is shown.
    /// </summary>
    static IEnumerator ShowGuide()
    {
        yield return new WaitForSeconds(float.Parse(s_cfg.m_condition1[1], CultureInfo.InvariantCulture));
        if (s_cfg.m_args.Length > 1)
        {
            string framename = s_cfg.m_args[0];
            // If the city's main buttons are closed, they are opened first and the wait lasts as
            // long as the lead tween, so the control is in place before it is focused.
            if (framename.Equals(guidecityPanel) && !UI_CityMainLogic.Instance().m_bMainCityBtnOpen)
            {
                UI_CityMainLogic.Instance().MainCity(null);
                float waitTime = UI_CityMainLogic.Instance().m_UIinfo.m_Lead.GetComponent<TweenPosition>().duration;
                yield return new WaitForSeconds(waitTime);
            }
            if (!GuideStart())
            {
                Quit(true);
            }
        }



    }

    /// <summary>
    /// Expects args as frame, items, then optional button and path. With three or more args, the
    /// control is found with findCtrlInFrame3; an empty button skips the search and display but
    /// still returns true. With two args, Focus highlights items within frame. Callers ensure at
    /// least two args.
    /// </summary>
    public static bool GuideStart()
    {
        string btn = string.Empty;
        string framename = s_cfg.m_args[0];
        string items = s_cfg.m_args[1];
        string path = string.Empty;
        if (s_cfg.m_args.Length > 2)
        {
            if (s_cfg.m_args.Length > 3)
            {
                path = s_cfg.m_args[3];
            }
            btn = s_cfg.m_args[2];
            if (!string.IsNullOrEmpty(btn))
            {
                string[] words = mapFrameSpecial.Split(';');
                if (words[0].Equals(s_cfg.m_args[0]) && words[1].Equals(s_cfg.m_args[1]))
                {
                    CTutorialFocus.GetInstance().specialState = true;
                }
                if (CTutorialFocus.GetInstance().findCtrlInFrame3(items, btn, path) == null)
                {
                    return false;
                }
                if (s_cfg.m_skip.Length > 0)
                {
                    CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
                }
                CTutorialFocus.GetInstance().ShowTalkArrow((s_cfg.m_Showarrow > 0), s_cfg.m_Showtext, s_cfg.m_Showgirl, s_cfg.m_Showvoice);
            }
        }
        else
        {
            if (!CTutorialFocus.GetInstance().Focus(framename, items))
            {
                return false;
            }
            if (s_cfg.m_skip.Length > 0)
            {
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
            }
            CTutorialFocus.GetInstance().ShowTalkArrow((s_cfg.m_Showarrow > 0), s_cfg.m_Showtext, s_cfg.m_Showgirl, s_cfg.m_Showvoice);
        }

        // Progress is reported only after the step has been shown.
        SendTutorialMsg();
        return true;
    }

    /// <summary>
    /// m_guidestepok drives server saves: above 100 its remainder mod 100 is added to
    /// m_ucRookieStep (103 on step 4 gives 7), and above 2 the step is sent. Values 1 and 2 send
    /// nothing; 3 to 100 send the step unchanged.
    /// </summary>
    private static void SendTutorialMsg()
    {
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && !string.IsNullOrEmpty(cfg.m_guidestepok))
        {
            int stepId = int.Parse(cfg.m_guidestepok);
            if (stepId > 100)
            {
                UnitySystemConf.SystemData.m_ucRookieStep += (byte)(stepId % 100);
            }
            if (stepId > 2)
            {
                C2SReqSaveRookieStep c2s = new C2SReqSaveRookieStep();
                c2s.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
                object[] Objs = new object[] { c2s };
                AppInvoker.CallServer((int)MsgID.C2SReqSaveRookieStep, Objs);
            }
        }
    }
    #endregion
    #region 结束
    // 完成引导id
    private static void DoneCurGuideId()
    {
        Dictionary<int, CData_Tutorial_Element> dicSteps = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
        if (dicSteps.Count > 0)
        {
            if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
            {
                SystemGlobal.s_TutorIDS[s_TurtorID] = dicSteps.Count;
            }
            else
            {
                SystemGlobal.s_TutorIDS.Add(s_TurtorID, dicSteps.Count);
            }
        }
        s_TurtorSubID = dicSteps.Count;
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
        C2SReqSaveRookieStep c2s = new C2SReqSaveRookieStep();
        c2s.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] objs = new object[] { c2s };
        AppInvoker.CallServer((int)MsgID.C2SReqSaveRookieStep, objs);
    }
    // 完成步骤
    private static void DoneCurStep()
    {
        bool bSend = false;
        byte stepId = 0;
        if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
        {
            SystemGlobal.s_TutorIDS[s_TurtorID] = s_TurtorSubID;
        }
        else
        {
            SystemGlobal.s_TutorIDS.Add(s_TurtorID, s_TurtorSubID);
        }
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError())
        {
            if (!string.IsNullOrEmpty(cfg.m_guidestepok))//该事件为服务器级别事件
            {
                // Steps with m_guidestepok always send the guide id, while the local saved step
                // changes only on the guide's last step; e.g. guide 4 with 3 steps at step 2 sends
                // 4 and moves to step 3.
                stepId = (byte)s_TurtorID;
                bSend = true;
                // 完成当前引导id
                Dictionary<int, CData_Tutorial_Element> dicSteps = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
                if (dicSteps.Count > 0)
                {
                    if (dicSteps.Count == s_TurtorSubID)
                    {
                        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
                        s_TurtorSubID = 1;
                    }
                    else
                    {
                        s_TurtorSubID++;
                    }
                }
            }
            else
            {//客户端级别引导跳转
                // Steps without m_guidestepok send nothing unless the next step number has no row,
                // which ends the guide.
                s_TurtorSubID++;
                // 完成当前步骤
                cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
                if (cfg.GetError())
                {
                    stepId = UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
                    bSend = true;
                    s_TurtorSubID = 1;
                }
            }
        }
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        if (bSend)
        {
            C2SReqSaveRookieStep c2s = new C2SReqSaveRookieStep();
            c2s.m_ucRookieStep = stepId;
            object[] objs = new object[] { c2s };
            AppInvoker.CallServer((int)MsgID.C2SReqSaveRookieStep, objs);
        }
    }
    // 完成步骤
    private static void DoneAllStepById(int guideid)
    {
        s_TurtorID = guideid;
        // 完成当前引导id
        Dictionary<int, CData_Tutorial_Element> dicSteps = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
        if (dicSteps.Count > 0)
        {
            if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
            {
                SystemGlobal.s_TutorIDS[s_TurtorID] = dicSteps.Count;
            }
            else
            {
                SystemGlobal.s_TutorIDS.Add(s_TurtorID, dicSteps.Count);
            }
        }
        s_TurtorSubID = 1;
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
        C2SReqSaveRookieStep c2s = new C2SReqSaveRookieStep();
        c2s.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] objs = new object[] { c2s };
        AppInvoker.CallServer((int)MsgID.C2SReqSaveRookieStep, objs);
    }
    /// <summary>
    /// 完成当前步骤
    /// </summary>
    public static void SkipCurStep()
    {
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError())
        {
            if (cfg != null && cfg.m_pause > 0 && s_bm != null)
            {
                s_bm.endTutorilLockScr();
            }
            if (cfg.m_skip.Length > 0)
            {
                if (cfg.m_skip[0] == 0)//当前步骤完成
                {
                    DoneCurStep();
                }
                else if (cfg.m_skip[0] == 2)//当前ID完成
                {
                    DoneCurGuideId();
                }
                else if (cfg.m_skip[0] == 3)//指定ID完成
                {
                    DoneAllStepById(cfg.m_skip[1]);
                }
            }
        }
        if (CheckGuide())
        {
            CheckGuideNext();
        }
    }
    // 退出
    public static void Quit(bool isFinish)
    {
        s_IsActive = false;
        CTutorialFocus.GetInstance().specialState = false;
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }
        CTutorialFocus.GetInstance().ResetView();
    }
    #endregion

    #region 交互事件
    // 逻辑工作
    public static void FrameUpdate()
    {
        if (!s_IsActive || s_fWaitSec <= 0.0f)
        {
            return;
        }
        s_fWaitSec -= Time.deltaTime;
        // Only wait steps complete on expiry; a 0.5 s wait at 60 frames per second ends after
        // about 30 frames.
        if (s_fWaitSec < 0.0f && s_cfg.m_fnshop == 3)//等待引导
        {
            DoneCurStep();
            if (CheckGuide())
            {
                CheckGuideNext();
            }
        }
    }
    /// <summary>
    /// Completes the current step with no check of which step it is.
    /// </summary>
    public static void OnBattleGuideClick()//tips界面消失，继续搜索下一个需要引导的节点
    {
        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }
        DoneCurStep();
        if (CheckGuide())
        {
            CheckGuideNext();
        }
    }

    // 按钮按下
    public static bool OnButtonClickEvent(GameObject btn)
    {
        bool isFindIt = false;
        if (btn == null || !s_IsActive)
        {
            return false;
        }
        if (s_cfg.m_args.Length < 2)
        {
            return false;
        }
        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }
        // Renames the GameObject itself to the text before its first '(', e.g. "BtnOk(Clone)"
        // becomes "BtnOk", so it matches the names in the table.
        if (btn.name.Contains("(Clone)"))
        {
            string[] items = btn.name.Split('(');
            btn.name = items[0];
        }
        // Only focus steps complete by click; the screen is unlocked above even when the button
        // does not match.
        if (s_cfg.m_fnshop == 1)
        {
            // With four or more args, args[3] names the button to press; otherwise args[1].
            if (s_cfg.m_args.Length > 3)//直接按下指导按钮
            {
                if (s_cfg.m_args[3] == btn.name)
                {
                    isFindIt = true;
                }
            }
            else if (s_cfg.m_args.Length > 1 && s_cfg.m_args[1] == btn.name)
            {
                isFindIt = true;
            }
            if (isFindIt)//找到这一步了为true 按下了引导框中的按钮
            {
                DoneCurStep();
                if (CheckGuide())
                {
                    CheckGuideNext();
                }
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Callback from ShowTalk; ignored unless a talk step is active, and the step completes only
    /// when the finished talk id matches the one NextStep started.
    /// </summary>
    public static void OnTalkFinish(int fnshid)//谈话事件触发后触发事件
    {
        if (!s_IsActive)
        {
            return;
        }
        if (s_cfg.m_fnshop != 2)
        {
            return;
        }
        if (s_cfg.m_args.Length < 1)
        {
            return;
        }
        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }
        int talkId = 0;
        if (s_cfg.m_args.Length > 1)
        {
            talkId = int.Parse(s_cfg.m_args[1]);
        }
        else
        {
            talkId = int.Parse(s_cfg.m_args[0]);
        }
        if (talkId == fnshid)
        {
            DoneCurStep();
            if (CheckGuide())
            {
                CheckGuideNext();
            }
        }
    }
    #endregion
}
