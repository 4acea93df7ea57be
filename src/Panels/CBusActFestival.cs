/// <summary>
/// The festival page of the business activity screen: whether one of its rewards can be taken.
/// </summary>
public class CBusActFestival
{
    private static CBusActFestival s_Instance = new CBusActFestival();
    private bool m_bCanGetReward;

    public static CBusActFestival Instance()
    {
        return s_Instance;
    }

    public bool IsCanGetReward()
    {
        return m_bCanGetReward;
    }
}
