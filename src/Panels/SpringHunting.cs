/// <summary>
/// The spring hunting activity: whether one of its rewards can be taken.
/// </summary>
public class SpringHunting : UIBasePanel
{
    private bool m_bCanGetReward;

    public SpringHunting(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool IsNeedRedPointShow()
    {
        return m_bCanGetReward;
    }
}
