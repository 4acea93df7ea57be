/// <summary>
/// The poster shown over the new-server screen, or by the guide.
/// </summary>
public class UI_Poster : UIBasePanel
{
    private bool m_bGuideShow;

    public UI_Poster(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void ShowPosterUI()
    {
        m_bGuideShow = false;
        Mgr.UI.Active(FrameID.FRAME_POSTER);
    }

    public void GuideShow()
    {
        m_bGuideShow = true;
    }
}
