/// <summary>
/// The union (army group) join screen.
/// </summary>
public class CUnion : UIBasePanel
{
    public CUnion(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void SendReqUnionData()
    {
        AppInvoker.CallServer(MessageKind.CS_MSGID_RequestUnionData, new object[0]);
    }
}
