/// <summary>
/// One hero of another player, as the player card shows it.
/// </summary>
public class HeroInfo_Simple
{
    public int m_heroID;
}
