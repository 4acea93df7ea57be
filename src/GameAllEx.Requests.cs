/// <summary>
/// The requests GameAllEx sends for the screens, and where the player came from.
/// </summary>
public partial class GameAllEx
{
    public static bool isStartFight = false;
    public bool m_bFromMap;
    public bool m_bFromMainCity;

    /// <summary>
    /// Asks the server to activate a hero the player got as an item.
    /// </summary>
    void SendUseHero(int heroID, eOperHeroResult result)
    {
        AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestUseHero, new object[] { heroID });
    }

    public void SendShareMsg(SHARE_TYPE type)
    {
        AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestShare, new object[] { (byte)type });
    }

    public void SendGetPvpInfoMsg()
    {
        AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestPVPRefresh, new object[0]);
    }

    public void SendLuckDrawHotInfo()
    {
        AppInvoker.CallServer((int)MessageKind.CS_MSGID_RequestDrawInfo, new CSMsgReqDrawInfo());
    }

    public void SetFromMapOrMaincity(bool bFromMap, bool bFromMainCity)
    {
        m_bFromMap = bFromMap;
        m_bFromMainCity = bFromMainCity;
    }
}
