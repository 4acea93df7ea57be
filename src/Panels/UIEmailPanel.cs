/// <summary>
/// The mail screen: counts the mails whose attachment is still to be taken; ReqFlag is set while
/// new mail waits to be fetched.
/// </summary>
public class UIEmailPanel : UIBasePanel
{
    public bool ReqFlag;
    private int m_nAttachmentMailNum;

    public UIEmailPanel(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool StillHaveAttchmentMail()
    {
        return m_nAttachmentMailNum > 0;
    }
}
