/// <summary>
/// The team screen of the many-hero PvP: shows the gun chosen for that mode.
/// </summary>
public class CSelHeroMorePvP : UIBasePanel
{
    private bool m_bShowGun;

    public CSelHeroMorePvP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void SetGun(bool bShow)
    {
        m_bShowGun = bShow;
    }
}
