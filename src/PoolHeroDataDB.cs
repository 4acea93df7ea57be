/// <summary>
/// A player's full data from the hero pool.
/// </summary>
public class PoolHeroDataDB
{
}
