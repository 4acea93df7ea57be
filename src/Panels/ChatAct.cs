/// <summary>
/// The small chat bar.
/// </summary>
public class ChatAct : UIBasePanel
{
    public ChatAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void RefreshChatIconShow()
    {
        RefreshView();
    }
}
