/// <summary>
/// The hall of fame: it opens from the reply to its info request.
/// </summary>
public class CHallFame : UIBasePanel
{
    public CHallFame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void SendGetHallFameInfoMsg()
    {
        AppInvoker.CallServer(MessageKind.CS_MSGID_RequestHallFameInfo, new object[0]);
    }
}
