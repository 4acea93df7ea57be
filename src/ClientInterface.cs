/// <summary>
/// The server replies the network layer hands to the game.
/// </summary>
public interface ClientInterface
{
    /// <summary>
    /// Each method runs from GameAllEx.Update on the main thread, with its wrapper already unpacked
    /// from the reply.
    /// </summary>
    void BattleBegin(BattleBeginWrap battleBeginWrap);
    void BattleOver(BattleOverWrap battleOverWrap);
    /// <summary>
    /// Gets two raw fields from the reply, a byte then a uint, instead of a wrapper.
    /// </summary>
    void StarAwardAddOrUpdate(byte reqcode, uint index);
    void AchieveAwardAddOrUpdate(byte reqcode, byte type);
    void OpenDrapItemAddOrUpdate(OpenDropItemWrap dropItem);
    void AcceptTaskAddOrUpdate(AcceptTaskWrap acceptTask);
    void ComleteTaskAddOrUpdate(byte ucRet, int uiTaskID);
    void ActivityAddOrUpdate(ActivityWrap activity);
    void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward);
    void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower);
    void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower);
    void RetSweep(SweepWrap sweep);
    /// <summary>
    /// Gets no data; the reply's bytes are not read.
    /// </summary>
    void BuyResEctypeCount();
}
