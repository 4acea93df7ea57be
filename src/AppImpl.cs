/*
 * Turns client actions into server requests: each method packs its arguments into an object array
 * and hands it, with a request code, to AppInvoker.CallServer. Most methods forward their
 * arguments as they stand. worldMap also records the map ID locally, and battleBegin pads or cuts
 * the unit list to a fixed length. battleOver picks one of several end-of-battle messages by the
 * PVP mode reported by SystemGlobal, filling them from state held in SystemGlobal, CPVPEnter,
 * UnitySystemConf and EctypeCondition. completeTask sends nothing while the task frame's reward
 * cooldown flag is set.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 应用层请求接口类
/// </summary>
class AppImpl : AppInterface
{
    public void worldMap(int mapID)
    {
        // The map ID is stored locally before either request goes out.
        Mgr.Prop.WorldMap.SetMapID(mapID);

        
        // The courage request carries no arguments and is sent before the condition request, which
        // carries the map ID.
        AppInvoker.CallServer(RequestCommandCode.REQ_STORY_COURAGE_MSG, new object[0]);   // 获取勇气值

        object[] Args = { mapID };
        AppInvoker.CallServer(RequestCommandCode.REQ_STORY_CONDITION, Args);       // 各种条件请求

    }

    public void battleBegin(byte[] bytes, int angerID, int passID, byte heroSoulID, byte achieveEctype)
    {
        // The buffer always has BOY_UNIT_MAX_NUM bytes, whatever the length of the input.
        byte[] _arrEntrys = new byte[ProtoDef.BOY_UNIT_MAX_NUM];
        int length = bytes.Length;

        // 长度判断，防止溢出
        if (length > ProtoDef.BOY_UNIT_MAX_NUM) length = ProtoDef.BOY_UNIT_MAX_NUM;

        // j carries over from the copy loop into the fill loop, so filling starts where copying
        // stopped. Example: with 3 input bytes and a maximum of 5, indices 0–2 are copied and 3–4
        // are set to 0.
        byte j = 0;
        for (j = 0; j < length; j++)
        {
            _arrEntrys[j] = bytes[j];
        }
        for (; j < ProtoDef.BOY_UNIT_MAX_NUM; j++)
        {
            _arrEntrys[j] = 0;
        }
        // The server reads these arguments in this order: unit buffer, anger, pass, hero soul,
        // achieve ectype.
        object[] Args = { _arrEntrys, angerID, passID, heroSoulID, achieveEctype};
        AppInvoker.CallServer(RequestCommandCode.REQ_BATTLE_BEGIN, Args);                  // 发起战斗
    }

    // DarkHuntHurtPercent 暗猎掉血比例
    public void battleOver(int passID, byte isWin, byte condition, byte DarkHuntHurtPercent, BetterMain bm)
    {
        // Normal PVP sends C2SMsgPVPEnd, multi PVP chooses one of three messages by
        // s_morePvpBattleType, and every other mode is sent as a PVE battle end. When bm is null,
        // verifyinfo is left unset in each message.
        if (SystemGlobal.isNormalPVP())
        {
            List<SystemGlobal.stBattleHero> battleHero = SystemGlobal.GetInstance().m_BattleHero;

            // 参加战斗的5个英雄ID
            byte[] heroID = new byte[ProtoDef.BATTLE_UNIT_NUM];
            // At most BATTLE_UNIT_NUM IDs are copied, each narrowed to a byte; unused slots stay
            // 0.
            for (int i = 0; i < battleHero.Count; ++i)
            {
                if (i >= ProtoDef.BATTLE_UNIT_NUM) break;
                heroID[i] = (byte)battleHero[i].nHeroId;
            }

            int n = 0;
            // Maps each hero's m_Sort to its ID, only for heroes whose config lookup reports no
            // error. Dictionary.Add throws if two heroes share the same m_Sort.
            Dictionary<int, int> ititDic = new Dictionary<int, int>();
            for (int i = 0; i < heroID.Length; i++)
            {
                CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroID[i]);
                if (!hero.GetError())
                {
                    ititDic.Add(hero.m_Sort, heroID[i]);
                }
            }

            List<KeyValuePair<int, int>> lstDic = new List<KeyValuePair<int, int>>(ititDic);
            // Sorts by m_Sort in descending order. Example: sorts 3, 7 and 5 give the order 7, 5,
            // 3.
            lstDic.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
            {
                return s2.Key.CompareTo(s1.Key);
            }
                );

            // Sorted IDs overwrite the front of heroID starting at index 0. Slots past the number
            // of valid heroes keep what the first copy wrote there.
            foreach (KeyValuePair<int, int> item in lstDic)
            {
                heroID[n++] = (byte)item.Value;
            }

            // Any nonzero isWin gives 102; only 0 gives 101.
            byte ret = 102;
            if (isWin == 0)
            {
                ret = 101;
            }
            C2SMsgPVPEnd battleOver = new C2SMsgPVPEnd();
            battleOver.m_ucWin = ret;
            battleOver.m_arrHeros = heroID;
            // The selected PVP gun ID is narrowed to a byte.
            battleOver.m_ucGunID = (byte)UnitySystemConf.SystemData.m_GurPVPSelGun;

            if (null != bm)
            {
                battleOver.verifyinfo = bm.getClientVeriyInfo();
            }
            object[] Args = { battleOver };
            AppInvoker.CallServer(RequestCommandCode.REQ_PVP_END, Args);
        }
        else if (SystemGlobal.isMorePVP())
        {
            // Both lists are joined into one array, first team before second team. Example: with 2
            // first-team and 3 second-team heroes, indices 0–1 come from the first list and 2–4
            // from the second, at i - 2.
            int firstTeamCount = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;//自己先出场的英雄个数
            int tatolHeroCount = firstTeamCount + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;//2边英雄的总个数
            byte[] heroID = new byte[tatolHeroCount];
            for (int i = 0; i < tatolHeroCount; i++)
            {
                if (i < firstTeamCount)
                {
                    heroID[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
                }
                else
                {
                    heroID[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - firstTeamCount];
                }
            }


            // Victory unless isWin is 0.
            byte ret = (byte)Enum_MultiPvp_Ret.Ret_MultiPvp_Victory;
            if (isWin == 0)
            {
                ret = (byte)Enum_MultiPvp_Ret.Ret_MultiPvp_Failed;
            }
            // BaType_NONE and any value not listed send no request at all.
            switch (SystemGlobal.s_morePvpBattleType)
            {
                case subMorePvpBattleType.BaType_NONE:
                    break;
                case subMorePvpBattleType.BaType_MOREPVP:
                    {
                        CCSMsgRequestMultiPvpEnd battleOver = new CCSMsgRequestMultiPvpEnd();
                        battleOver.m_ucWin = ret;
                        // The hero count is narrowed to a byte alongside the array.
                        battleOver.m_ucHeroNum = (byte)tatolHeroCount;
                        battleOver.m_arrHeros = heroID;
                        if (null != bm)
                        {
                            battleOver.verifyinfo = bm.getClientVeriyInfo();
                        }

                        object[] Args = { battleOver };
                        AppInvoker.CallServer(RequestCommandCode.REQ_MULTI_PVP_END, Args);
                    }
                    break;
                case subMorePvpBattleType.BaType_GroupBattle:
                    {
                        CCSMsgRequestGroupBattleEnd battleOver = new CCSMsgRequestGroupBattleEnd();
                        battleOver.m_ucWin = ret;
                        // Only the group battle message also carries the union PVP attack gun ID.
                        battleOver.m_ucGunID = (byte)UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
                        battleOver.m_ucHeroNum = (byte)tatolHeroCount;
                        battleOver.m_arrHeros = heroID;
                        if (null != bm)
                        {
                            battleOver.verifyinfo = bm.getClientVeriyInfo();
                        }

                        object[] Args = { battleOver };
                        AppInvoker.CallServer(RequestCommandCode.REQ_GROUP_BATTLE_END, Args);
                    }
                    break;
                case subMorePvpBattleType.BaType_GroupFinal:
                    {
                        // The final message carries the hero array only, with no count or gun ID.
                        CCSMsgRequestFinalEndVF vfRequestFinalEnd = new CCSMsgRequestFinalEndVF();
                        vfRequestFinalEnd.m_ucWin = ret;
                        vfRequestFinalEnd.m_vecHeroID = heroID;
                        if (null != bm)
                        {
                            vfRequestFinalEnd.verifyinfo = bm.getClientVeriyInfo();
                        }

                        object[] Args = { vfRequestFinalEnd };
                        AppInvoker.CallServer(RequestCommandCode.REQ_GROUP_FINAL_END, Args);
                    }
                    break;
                default:
                    break;
            }

        }
        else
        {
            // The PVE end adds the combo maximum and interrupt count from EctypeCondition's static
            // counters, each narrowed to a byte.
            C2SMsgBattleOver_Req battleOver = new C2SMsgBattleOver_Req();
            battleOver.m_uiPassID = passID;
            battleOver.m_ucIsWIn = isWin;
            battleOver.m_ucConditions = condition;
            battleOver.m_ucDarkHuntHurtPercent = DarkHuntHurtPercent;
            battleOver.m_ucComboMax = (byte)EctypeCondition.s_CombMaxCount;
            battleOver.m_ucBreakCnt = (byte)EctypeCondition.s_InteruptEnemyCount;
            if (null != bm)
            {
                battleOver.verifyinfo = bm.getClientVeriyInfo();
            }
            object[] Args = { battleOver };
            AppInvoker.CallServer(RequestCommandCode.REQ_BATTLE_OVER, Args);
        }

    }
    
    /// <summary>
    /// 领取星宿大礼
    /// </summary>
    /// <param name="index"></param>
    public void starAward(byte index)
    {
        object[] Args = { index };
        AppInvoker.CallServer(RequestCommandCode.REQ_STAR_AWARD, Args);
    }

    /// <summary>
    /// 领取激情大礼
    /// </summary>
    /// <param name="type"></param>
    public void achieveAward(byte type)
    {
        object[] Args = { type };
        AppInvoker.CallServer(RequestCommandCode.REQ_ACHIEVE_AWARD, Args);
    }

    public void achieveAwardData(byte type, int number)
    {
        object[] Args = { type, number };
        // Sends the award type together with a number, in that order.
        AppInvoker.CallServer(RequestCommandCode.REQ_ACHIEVE_AWARD_DATA, Args);
    }

    public void heroHall()
    {

    }

    //通过罗布宝箱中的掉落道具ID打开广告条
    public void openDropItem(int m_uiDropItemID)
    {
        object[] Args = { m_uiDropItemID };
        AppInvoker.CallServer(RequestCommandCode.REQ_OPENDROPITEM, Args);
    }
    /// <summary>
    /// 完成任务
    /// </summary>
    /// <param name="taskID"></param>
    public void completeTask(int taskID)
    {
        // If the task frame exists and its m_bGetRewardCD flag is set, the task ID is logged and
        // no request is sent. If the frame is absent, the request goes through.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null && taskFrame.m_bGetRewardCD)
        {
            ILog.Error("----taskID: " + taskID + "-------");
            return;
        }
        object[] Args = { taskID };
        AppInvoker.CallServer(RequestCommandCode.REQ_COMPLETE_TASK, Args);
    }


    /// <summary>
    /// 领取活动
    /// </summary>
    public void activity()
    {
        object[] Args = new object[0];
        AppInvoker.CallServer(RequestCommandCode.REQ_ACTIVITY, Args);
    }

    /// <summary>
    /// boss塔奖励
    /// </summary>
    /// <param name="bossTowerFloor">boss塔层</param>
    public void bossTowerAward(int bossTowerFloor)
    {
        object[] Args ={ bossTowerFloor };
        AppInvoker.CallServer(RequestCommandCode.REQ_BOSS_TOWER_AWARD, Args);
    }

    /// <summary>
    /// 重置boss塔
    /// </summary>
    public void resetBossTower()
    {
        object[] Args = new object[0];
        AppInvoker.CallServer(RequestCommandCode.REQ_RESET_BOSS_TOWER, Args);
    }

    /// <summary>
    /// boss塔减血请求
    /// </summary>
    /// <param name="bossHP">boss的血量</param>
    /// <param name="heroHP">战斗英雄的血量</param>
    public void bossTowerReduceHP(int bossHP,BossTowerHeroInfo[] heroHP)
    {
        // The boss HP and the hero HP array are sent as two separate arguments.
        object[] Args={bossHP,heroHP};
        AppInvoker.CallServer(RequestCommandCode.REQ_BOSS_TOWER_REDUCE_HP, Args);
    }

    /// <summary>
    /// 获取玩家名将录列表
    /// </summary>
    public void reqHeroList()
    {
        object[] Args = new object[0];
        AppInvoker.CallServer(RequestCommandCode.REQ_HEROLIST, Args);
    }

    public void reqSweep(int sweepCount, int passID)
    {
        // The sweep count is narrowed to a byte, so only its low 8 bits reach the server.
        object[] Args = { (byte)sweepCount, passID };
        AppInvoker.CallServer(RequestCommandCode.REQ_SWEEP, Args);
    }

    public void BuyResEctypeCount(int passID)
    {
        object[] Args = { passID };
        AppInvoker.CallServer(RequestCommandCode.REQ_BUY_RES_ECTYPE_COUNT, Args);
    }
}
