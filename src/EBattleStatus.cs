/// <summary>
/// Battle outcome codes, with a win stored as one.
/// </summary>
public enum EBattleStatus
{
    BS_WIN = 1,
}
