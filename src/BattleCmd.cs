/*
 * Handles server replies to battle start and battle end, updating shared battle state and the UI.
 * Begin marks the battle as PVE. On success it stores the reply in SystemGlobal.m_battleAtt and
 * tells the hero selection frame to start; on an explore result it shows the city UI again. Over
 * acts only while a battle is typed and in the Start state, and it moves the state to End first.
 * It then applies effects chosen by the current world map config, notifies the scene's BetterMain,
 * and updates the combo and interrupt achievements.
 */
using UnityEngine;

/// <summary>
///发起战斗
///战斗结算
/// </summary>
class BattleCmd
{
    /// <summary>
    /// 发起战斗
    /// </summary>
    /// <param name="battleBeginWrap"></param>
    internal void Begin(BattleBeginWrap battleBeginWrap)
    {
        // The type is set before the result is checked, so a failed begin still leaves it as PVE.
        SystemGlobal.s_BattleType = BattleType.BaType_PVE;
        if (battleBeginWrap.m_ucRet == (byte)Enum_BattleBeginRet.BeginRet_OK)
        {
            SystemGlobal.m_battleAtt.m_BattleBeginWrap = battleBeginWrap;
            SelHeroFrame selHero = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            selHero.OnBattleBegin(true);
        }
        else if (battleBeginWrap.m_ucRet == (byte)Enum_BattleBeginRet.BeginRet_Explore)
        {
           UI_CityMainLogic.Instance().ShowButton();
           UI_CityMainLogic.Instance().ShowPlayer();
           UI_CityMainLogic.Instance().ShowMoney();
           UI_CityMainLogic.Instance().ShowChat();
           UI_CityMainLogic.Instance().ShowMail();
           UI_CityMainLogic.Instance().ShowChat();
        }
    }

    /// <summary>
    /// 战斗结束
    /// </summary>
    /// <param name="battleOverWrap"></param>
    internal void Over(BattleOverWrap battleOverWrap)
    {
        // A reply that arrives with no battle type, or outside the Start state, is ignored.
        if (SystemGlobal.s_BattleType == BattleType.BaType_NONE ||
            SystemGlobal.s_BattleState != BattleState.BaType_Start)
        {
            return;
        }
        // Setting End here, whatever the result, makes a second Over reply for the same battle
        // return at the guard above.
        SystemGlobal.s_BattleState = BattleState.BaType_End;
        if (battleOverWrap.m_ucRet == (byte)Enum_BattleOverRet.BattleOverRet_OK)
        {
            CData_EctypeCfg_Element ectypeData = Mgr.Prop.WorldMap.Config;    // 配置表通过关卡ID获得该关卡的数据结构信息
            // The story config is found through the current map's ectype ID; later it keeps plot
            // dungeons out of the achievement updates.
            CData_EctypeStoryCfg_Element ectypeStoryData = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeData.m_EctypeID);
            // The difficulty field is read as EctypeType. Cases with only a break make no change
            // here.
            switch ((EctypeType)ectypeData.m_EctypeDifficulty)
            {
                case EctypeType.Castle:
                    if ((EBattleStatus)battleOverWrap.m_ucIsWin == EBattleStatus.BS_WIN)
                    {
                        // 闯荡赛亚
                        UnitySystemConf.SystemData.achievesInfo[(int)EAchieveType.cdsy].uiNowNum++;

                        // 清除吸血光环
                        Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).RemoveBloodParty();
                        // Stores the diamond reward multiple from the reply in the reward frame's
                        // m_BloodTimes.
                        Mgr.UI.GetPanel<UIHardChallengeReward>(FrameID.FRAME_HARDCHALLENGEREWARD).
                            m_BloodTimes = battleOverWrap.ucRewardDiamondMultiple;
                    }
                    break;

                case EctypeType.Lair:
                    break;

                case EctypeType.Devil:
                    break;

                case EctypeType.Dragon:
                    // The dragon lair count rises on every successful reply, win or loss.
                    SystemGlobal.m_activity.m_ucDragonLairCount += 1;
                    break;

                case EctypeType.BossTower:
                    break;
                case EctypeType.Activity14:            // 荒野暗猎。
                case EctypeType.Activity15:            // 阿卢卡尔迷宫。
                case EctypeType.Activity16:            // 嗜血领主。
                case EctypeType.Activity17:            // 无主之地。
                    if ((EBattleStatus)battleOverWrap.m_ucIsWin == EBattleStatus.BS_WIN)
                    {
                        // The first entry with a matching ectype ID is replaced by a new record
                        // holding only that ID and flag 1; other fields take their defaults.
                        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; ++i)
                        {
                            if (UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID == 
                                ectypeData.m_EctypeID)
                            {
                                UnitySystemConf.SystemData.DarkHunt stDarkHunt = new UnitySystemConf.SystemData.DarkHunt();
                                stDarkHunt.ucFlag = 1;                      // 已通关。
                                stDarkHunt.uiEctypeID = UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID;
                                UnitySystemConf.SystemData.m_vecDarkHunt[i] = stDarkHunt;
                                break;
                            }
                        }
                        // 向导成长 成就 副本达成
                        UnitySystemConf.SystemData.achievesInfo[(int)EAchieveType.zyrhl].uiNowNum++;
                    }
                    break;

                case EctypeType.Activity21:            // 无尽塔日常副本
                    break;

                case EctypeType.NomanLand:
                    if ((EBattleStatus)battleOverWrap.m_ucIsWin == EBattleStatus.BS_WIN)
                    {
                        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).
                                Clear();
                    }
                    break;
                // The vortex panel is told of the battle end with true on any successful reply,
                // whether won or lost.
                case EctypeType.Vortex:
                    CVortex theVortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
                    theVortex.BattleOver(true, 
                        ectypeData.m_EctypeID);
                    break;
                default:
                    break;

            }

            // 战斗结束，回调直接在战斗场景进行的。
            BetterMain betterMain = GameObject.FindObjectOfType(typeof(BetterMain)) as BetterMain;
            // Passes the server's win flag to BetterMain in the scene; nothing happens if the
            // scene has none.
            if (betterMain != null)
            {
                betterMain.OnBattleOver(battleOverWrap.m_ucIsWin);
            }

            // 成就相关。
            if (ectypeStoryData.m_EctypeAbility != (byte)EctypeType.Plot)
            {
                // On a non-plot win, the combo achievement keeps the highest combo seen and the
                // interrupt achievement adds this battle's count. Example: a stored 12 and a combo
                // of 15 give 15; a stored 20 stays 20.
                if ((EBattleStatus)battleOverWrap.m_ucIsWin == EBattleStatus.BS_WIN)
                {
                    if (UnitySystemConf.SystemData.achievesInfo[(int)EAchieveType.cjgd].uiNowNum < EctypeCondition.s_CombMaxCount)
                    {
                        UnitySystemConf.SystemData.achievesInfo[(int)EAchieveType.cjgd].uiNowNum =
                                EctypeCondition.s_CombMaxCount;       // Update。
                    }

                    UnitySystemConf.SystemData.achievesInfo[(int)EAchieveType.xhdnd].uiNowNum +=
                            EctypeCondition.s_InteruptEnemyCount;     // 添加。
                }
            }
        }
        else if (battleOverWrap.m_ucRet == (byte)Enum_BattleOverRet.BattleOverRet_UploadReplay)
        {
            // 战斗结束，回调直接在战斗场景进行的。
            BetterMain betterMain = GameObject.FindObjectOfType(typeof(BetterMain)) as BetterMain;
            // On a replay upload result, BetterMain always gets 1, whatever the win flag; no
            // dungeon or achievement updates are made.
            if (betterMain != null)
            {
                betterMain.OnBattleOver(1);
            }
        }
    }
}
