/// <summary>
/// The requests the game sends to the server, reached as Mgr.RPC.Remote.
/// </summary>
public interface AppInterface
{
    void worldMap(int mapID);
    void battleBegin(byte[] bytes, int angerID, int passID, byte heroSoulID, byte achieveEctype);
    /// <summary>
    /// The win and condition flags go as bytes, with bm last.
    /// </summary>
    void battleOver(int passID, byte isWin, byte condition, byte DarkHuntHurtPercent, BetterMain bm);
    void starAward(byte index);
    void achieveAward(byte type);
    void achieveAwardData(byte type, int number);
    void heroHall();
    void openDropItem(int m_uiDropItemID);
    void completeTask(int taskID);
    void activity();
    void bossTowerAward(int bossTowerFloor);
    void resetBossTower();
    /// <summary>
    /// Sends the boss HP along with an array of BossTowerHeroInfo entries.
    /// </summary>
    void bossTowerReduceHP(int bossHP,BossTowerHeroInfo[] heroHP);
    void reqHeroList();
    /// <summary>
    /// Count comes before pass ID, and both are int, so swapped arguments still compile.
    /// </summary>
    void reqSweep(int sweepCount, int passID);
    void BuyResEctypeCount(int passID);
}
