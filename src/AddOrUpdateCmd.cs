/// <summary>
/// Applies the replies that add or update the player's state.
/// </summary>
public class AddOrUpdateCmd
{
    public void StarAwardAddOrUpdate(byte reqcode, int index)
    {
    }

    public void AchieveAwardUpdate(byte reqcode, byte type)
    {
    }

    public void DropItemUpdate(OpenDropItemWrap dropItem)
    {
    }

    public void AcceptTaskUpdate(AcceptTaskWrap acceptTask)
    {
    }

    public void ComleteTaskUpdate(byte ucRet, int uiTaskID)
    {
    }

    public void ActivityAdd(ActivityWrap activity)
    {
    }

    public void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
    }

    public void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
    }

    public void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
    }

    public void RetSweep(SweepWrap sweep)
    {
    }

    public void BuyResEctypeCount()
    {
    }
}
