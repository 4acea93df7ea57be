using System.Collections.Generic;

/// <summary>
/// The PvP entry screen: the PvP mode under way (-1 for none), the two teams of the many-hero PvP,
/// and the PvP info request (the screens it asks for open from its reply).
/// </summary>
public class CPVPEnter : UIBasePanel
{
    public int m_nPVPActTyp = -1;
    public List<int> m_listMoreHeroFirstTeam = new List<int>();
    public List<int> m_listMoreHeroSecondTeam = new List<int>();

    public CPVPEnter(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public static CPVPEnter Instance()
    {
        return Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER);
    }

    public void SendGetPVPMsg(byte ucType, int nParam)
    {
        AppInvoker.CallServer(MessageKind.CS_MSGID_RequestPVPInfo, new object[] { ucType, nParam });
    }
}
