/// <summary>
/// The no man's land screen: the stage under way is cleared once it is won.
/// </summary>
public class CNoManLand : UIBasePanel
{
    private int m_nCurStage;

    public CNoManLand(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void Clear()
    {
        m_nCurStage = 0;
    }
}
