/// <summary>
/// The war entry screen: the tries left today in each of its battles.
/// </summary>
public class WarEnter : UIBasePanel
{
    private int m_nHunterHomeCount;
    private int m_nHardChallengeCount;
    private int m_nVortexCount;
    private int m_nNoManLandCount;

    public WarEnter(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool CanFightHunterHome()
    {
        return m_nHunterHomeCount > 0;
    }

    public bool CanHardChallenge()
    {
        return m_nHardChallengeCount > 0;
    }

    public bool CanVortex()
    {
        return m_nVortexCount > 0;
    }

    public bool CanNoManLand()
    {
        return m_nNoManLandCount > 0;
    }
}
