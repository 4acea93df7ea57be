/// <summary>
/// Result codes for a battle start; zero is OK.
/// </summary>
public enum Enum_BattleBeginRet
{
    BeginRet_OK = 0,
    BeginRet_Explore = 1,
}
