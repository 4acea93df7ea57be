/// <summary>
/// The hero reveal screen.
/// </summary>
public class CGetHero : UIBasePanel
{
    /// <summary>
    /// Starts true for every new panel; nothing in this class changes it.
    /// </summary>
    public bool NewHero = true;
    private bool m_bBlackScreen;

    public CGetHero(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// Only records the flag; this method changes nothing on screen by itself.
    /// </summary>
    public void BlackScreen(bool bShow)
    {
        m_bBlackScreen = bShow;
    }
}
