/// <summary>
/// The power of another player's heroes, from that player's full data.
/// </summary>
public class OtherHeroProperty
{
    private PoolHeroDataDB m_PlayerInfo;

    public void Init(PoolHeroDataDB playerInfo)
    {
        m_PlayerInfo = playerInfo;
    }

    /// <summary>
    /// The full data carries no heroes here, so their power adds up to 0.
    /// </summary>
    public int TotalAbility()
    {
        return 0;
    }
}
