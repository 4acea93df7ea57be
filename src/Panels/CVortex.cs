using System.Collections.Generic;

/// <summary>
/// The vortex screen: keeps the vortex stages won.
/// </summary>
public class CVortex : UIBasePanel
{
    private List<int> m_listPassed = new List<int>();

    public CVortex(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void BattleOver(bool bWin, int nEctypeID)
    {
        if (bWin && !m_listPassed.Contains(nEctypeID))
        {
            m_listPassed.Add(nEctypeID);
        }
    }
}
