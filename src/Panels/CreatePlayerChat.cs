/// <summary>
/// The chat screen: army chat, or private chat with the player whispered to.
/// </summary>
public class CreatePlayerChat : UIBasePanel
{
    public enum ChatType
    {
        Armychat,
        PrivateChat,
    }

    private string m_strWisperName;
    private uint m_uiWisperID;

    public CreatePlayerChat(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void WisperToArmyMember(string strName, uint uiAccountID)
    {
        m_strWisperName = strName;
        m_uiWisperID = uiAccountID;
    }
}
