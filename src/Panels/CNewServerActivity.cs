/*
 * Decides whether the new-server event is still on by comparing the current server time with an
 * end time built from the server's open time and the table row's end date. IsRedAllAct adds the
 * reward flag to that test.
 */
using System;

/// <summary>
/// The new-server activity screen: on while its event (new-server table, week 0, type 0) lasts.
/// </summary>
public class CNewServerActivity : UIBasePanel
{
    private bool m_bCanGetReward;

    public CNewServerActivity(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool IsRedAllAct()
    {
        return m_bCanGetReward && IsInWeek();
    }

    public bool IsInWeek()
    {
        CData_NewServerDate_Element info = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(0, 0);
        // Having no row for that week and type counts as being outside the window.
        if (info.GetError())
        {
            return false;
        }
        DateTime now = CTools.Instance().TransTimeToE8((int)CTools.Instance().GetSeverTime());
        return now < CTools.Instance().CalTimeEnd(UnitySystemConf.SystemData.m_uiOpenServerTime, info.m_EndDate);
    }
}
