/// <summary>
/// The daily recharge screen: whether today's recharge reward can be taken, and whether it was.
/// </summary>
public class CBusAcDayRecharge : UIBasePanel
{
    private bool m_bCanGetReward;
    private bool m_bHasGotReward;

    public CBusAcDayRecharge(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool bCanGetReward()
    {
        return m_bCanGetReward;
    }

    public bool bHasGotReward()
    {
        return m_bHasGotReward;
    }
}
