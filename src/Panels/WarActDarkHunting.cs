/// <summary>
/// The dark hunting war activity: whether one of its rewards can be taken.
/// </summary>
public class WarActDarkHunting : UIBasePanel
{
    private bool m_bCanGetReward;

    public WarActDarkHunting(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool IsRedPoingtNeedShow()
    {
        return m_bCanGetReward;
    }
}
