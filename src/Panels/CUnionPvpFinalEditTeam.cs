/// <summary>
/// The team screen of the union final: shows the gun chosen for it.
/// </summary>
public class CUnionPvpFinalEditTeam : UIBasePanel
{
    private int m_nGunID;

    public CUnionPvpFinalEditTeam(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void SetGun(int nGunID)
    {
        m_nGunID = nGunID;
    }
}
