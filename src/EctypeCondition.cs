/// <summary>
/// Counts of the battle in progress that the battle-over request reports.
/// </summary>
public class EctypeCondition
{
    public static uint s_CombMaxCount;
    public static uint s_InteruptEnemyCount;
}
