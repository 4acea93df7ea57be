/*
 * Applies server replies to shared client state: awards, tasks, boss tower floors, sweep tallies
 * and purchase counts kept in SystemData, plus the bag and the task frame. Each method stands
 * alone, and most change state only when the reply's result is 0.
 */
using UnitySystemConf;

/// <summary>
/// Applies the replies that add or update the player's state; a result of 0 is success.
/// </summary>
public class AddOrUpdateCmd
{
    public void StarAwardAddOrUpdate(byte reqcode, int index)
    {
        // The Contains check keeps the list free of duplicates if the same reply arrives twice.
        if (reqcode == 0 && !SystemData.m_listStarAward.Contains(index))
        {
            SystemData.m_listStarAward.Add(index);
        }
    }

    public void AchieveAwardUpdate(byte reqcode, byte type)
    {
        if (reqcode == 0 && !SystemData.m_listAchieveAward.Contains(type))
        {
            SystemData.m_listAchieveAward.Add(type);
        }
    }

    public void DropItemUpdate(OpenDropItemWrap dropItem)
    {
        // A failed reply leaves the bag untouched.
        if (dropItem.m_ucRet != 0)
        {
            return;
        }
        foreach (AwardItemInfo item in dropItem.m_arrItems)
        {
            BagMgr.GetInstance().AddItem(item, true);
        }
    }

    public void AcceptTaskUpdate(AcceptTaskWrap acceptTask)
    {
        // The task is added whatever the reply's result, but never twice.
        if (!SystemData.m_listTaskID.Contains(acceptTask.m_uiTaskID))
        {
            SystemData.m_listTaskID.Add(acceptTask.m_uiTaskID);
        }
    }

    public void ComleteTaskUpdate(byte ucRet, int uiTaskID)
    {
        // The reply ends the reward cooldown that the completion request waited under.
        Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).m_bGetRewardCD = false;
        // The cooldown was already cleared above, even on failure; only success removes the task.
        if (ucRet == 0)
        {
            SystemData.m_listTaskID.Remove(uiTaskID);
        }
    }

    public void ActivityAdd(ActivityWrap activity)
    {
        SystemGlobal.m_activity = activity.m_activity;
    }

    public void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
        if (towerAward.m_ucRet == 0)
        {
            SystemData.m_iBossTowerAwardFloor = towerAward.m_iFloor;
        }
    }

    public void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
        // Only raises the floor: at 5, a reply of 3 keeps 5 and a reply of 7 sets 7.
        if (bossTower.m_iFloor > SystemData.m_iBossTowerFloor)
        {
            SystemData.m_iBossTowerFloor = bossTower.m_iFloor;
        }
    }

    public void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
        if (resetBossTower.m_ucRet == 0)
        {
            // Both floors go back to 0 together.
            SystemData.m_iBossTowerFloor = 0;
            SystemData.m_iBossTowerAwardFloor = 0;
        }
    }

    public void RetSweep(SweepWrap sweep)
    {
        if (sweep.m_ucRet != 0)
        {
            return;
        }
        int count;
        // A missing pass leaves count at 0, so sweeping pass 101 three times stores 3, and two
        // more sweeps store 5.
        SystemData.m_dicSweepCount.TryGetValue(sweep.m_iPassID, out count);
        SystemData.m_dicSweepCount[sweep.m_iPassID] = count + sweep.m_ucCount;
    }

    public void BuyResEctypeCount()
    {
        // Counts one purchase, with no result check.
        SystemData.m_iBuyResEctypeCount++;
    }
}
