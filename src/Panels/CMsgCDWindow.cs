/// <summary>
/// The wait window shown while a message with a cooldown is under way; it keeps that message.
/// </summary>
public class CMsgCDWindow : UIBasePanel
{
    private Packet m_stMsg;

    public CMsgCDWindow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void InitMsgData(Packet stMsg)
    {
        m_stMsg = stMsg;
    }
}
