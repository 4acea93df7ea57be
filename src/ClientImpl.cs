using UnityEngine;

/// <summary>
/// 回应请求接口类
/// </summary>
class ClientImpl : ClientInterface
{
    /// <summary>
    /// Server replies are forwarded to these two handlers, and this class keeps no state of its
    /// own.
    /// </summary>
    private BattleCmd battleCmd = new BattleCmd();                      // 发起战斗，战斗结束
    private AddOrUpdateCmd addOrUpdateCmd = new AddOrUpdateCmd();       // 星宿大礼包，激情大礼包，领取道具，做任务

    /// <summary>
    /// 请求发起战斗的响应
    /// </summary>
    /// <param name="battleBeginWrap"></param>
    public void BattleBegin(BattleBeginWrap battleBeginWrap)
    {
        battleCmd.Begin(battleBeginWrap);
    }

    /// <summary>
    /// 请求战斗结束的响应
    /// </summary>
    /// <param name="battleOverWrap"></param>
    public void BattleOver(BattleOverWrap battleOverWrap)
    {
        // Over ignores replies unless the battle is in the Start state, so a duplicate reply has
        // no effect.
        battleCmd.Over(battleOverWrap);
    }

    /// <summary>
    /// 请求星宿大礼包的响应
    /// </summary>
    /// <param name="reqcode"></param>
    /// <param name="index"></param>
    public void StarAwardAddOrUpdate(byte reqcode, uint index)
    {
        // The index is narrowed from uint to int, so values above int.MaxValue turn negative;
        // 4294967295 becomes -1.
        addOrUpdateCmd.StarAwardAddOrUpdate(reqcode,(int)index);
    }

    /// <summary>
    /// 请求激情大礼包的响应
    /// </summary>
    /// <param name="reqcode"></param>
    /// <param name="type"></param>
    public void AchieveAwardAddOrUpdate(byte reqcode, byte type)
    {
        addOrUpdateCmd.AchieveAwardUpdate(reqcode,type);
    }


    /// <summary>
    ///领取道具的接口
    /// </summary>
    /// <param name="dropItem"></param>
    public void OpenDrapItemAddOrUpdate(OpenDropItemWrap dropItem)
    {
        addOrUpdateCmd.DropItemUpdate(dropItem);
    }

    /// <summary>
    /// 接受任务的接口
    /// </summary>
    /// <param name="acceptTask"></param>
    public void AcceptTaskAddOrUpdate(AcceptTaskWrap acceptTask)
    {
        addOrUpdateCmd.AcceptTaskUpdate(acceptTask);
    }

    /// <summary>
    /// 完成任务的接口
    /// </summary>
    /// <param name="ucRet"></param>
    /// <param name="uiTaskID"></param>
    public void ComleteTaskAddOrUpdate(byte ucRet, int uiTaskID)
    {
        addOrUpdateCmd.ComleteTaskUpdate(ucRet,uiTaskID);
    }

    /// <summary>
    /// 活动
    /// </summary>
    /// <param name="activity"></param>
    public void ActivityAddOrUpdate(ActivityWrap activity)
    {
        addOrUpdateCmd.ActivityAdd(activity);
    }

    /// <summary>
    /// 领取boss塔奖励
    /// </summary>
    /// <param name="towerAward"></param>
    public void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
        addOrUpdateCmd.ReceiveBossTowerAwardUpdate(towerAward);
    }

    /// <summary>
    /// boss塔解锁
    /// </summary>
    /// <param name="bossTower"></param>
    public void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
        addOrUpdateCmd.UnlockBossTowerUpdate(bossTower);
    }

    /// <summary>
    /// 重置boss塔
    /// </summary>
    /// <param name="resetBossTower"></param>
    public void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
        addOrUpdateCmd.ResetBossTowerUpdate(resetBossTower);
    }
    /// <summary>
    /// 扫荡的响应
    /// </summary>
    public void RetSweep(SweepWrap sweep)
    {
        addOrUpdateCmd.RetSweep(sweep);
    }

    /// <summary>
    /// This reply carries no data, and the handler is called with no arguments.
    /// </summary>
    public void BuyResEctypeCount()
    {
        addOrUpdateCmd.BuyResEctypeCount();
    }
}
