/// <summary>
/// The festival activity screen: whether one of its rewards can be taken.
/// </summary>
public class CFestivalActivity : UIBasePanel
{
    private bool m_bCanGetReward;

    public CFestivalActivity(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool RefRedPoint()
    {
        return m_bCanGetReward;
    }
}
