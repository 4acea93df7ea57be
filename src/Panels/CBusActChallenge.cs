/// <summary>
/// The challenge page of the business activity screen: whether one of its rewards can be taken.
/// </summary>
public class CBusActChallenge
{
    private static CBusActChallenge s_Instance = new CBusActChallenge();
    private bool m_bCanGetReward;

    public static CBusActChallenge Instance()
    {
        return s_Instance;
    }

    public bool IsCanGetReward()
    {
        return m_bCanGetReward;
    }
}
