/// <summary>
/// The union shop: whether one of its achievement rewards can be taken.
/// </summary>
public class UnionShop : UIBasePanel
{
    private bool m_bCanGetAchievement;

    public UnionShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool IsAchievementRedPointShow()
    {
        return m_bCanGetAchievement;
    }
}
