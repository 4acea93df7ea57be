using System;
using System.Collections.Generic;

/// <summary>
/// The union match screen: the match runs on the listed week days (1 Monday .. 7 Sunday) from the
/// start hour to the end hour, in the server's time zone.
/// </summary>
public class CUnionPVP : UIBasePanel
{
    private int m_nStartTime;
    private int m_nEndTime;
    private List<int> m_listWeekTime = new List<int>();

    public CUnionPVP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void SetActStarTime(int nTime)
    {
        m_nStartTime = nTime;
    }

    public void SetActEndTime(int nTime)
    {
        m_nEndTime = nTime;
    }

    public void SetActWeekTime(List<int> listWeek)
    {
        m_listWeekTime = listWeek;
    }

    public bool IsInActTime()
    {
        DateTime now = CTools.Instance().TransTimeToE8((int)CTools.Instance().GetSeverTime());
        int nWeekDay = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek;
        return m_listWeekTime.Contains(nWeekDay) && now.Hour >= m_nStartTime && now.Hour < m_nEndTime;
    }
}
