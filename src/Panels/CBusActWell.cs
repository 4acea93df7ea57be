/// <summary>
/// The welfare page of the business activity screen: whether one of its rewards can be taken.
/// </summary>
public class CBusActWell
{
    private static CBusActWell s_Instance = new CBusActWell();
    private bool m_bCanGetReward;

    public static CBusActWell Instance()
    {
        return s_Instance;
    }

    public bool IsCanGetReward()
    {
        return m_bCanGetReward;
    }
}
