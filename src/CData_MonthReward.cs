using System.Collections.Generic;

/// <summary>
/// Singleton table of monthly sign-in rewards keyed by type (1 odd months, 2 even months) and day.
/// </summary>
public class CData_MonthReward
{
    static CData_MonthReward m_Instance;

    Dictionary<int, Dictionary<int, CData_MonthReward_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_MonthReward_Element>>();

    public static CData_MonthReward GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_MonthReward();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("MonthReward.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("MonthReward", szText, m_Data, element => element.m_Type, element => element.m_Days, (line, element) =>
        {
            element.m_Type = line.GetInt();
            element.m_Days = line.GetInt();
        });
    }

    /// <summary>
    /// The days of one type keyed by day.
    /// </summary>
    public Dictionary<int, CData_MonthReward_Element> GetValue_ByType(int type)
    {
        return ConfTable.Get(m_Data, type);
    }

    public CData_MonthReward_Element GetValue_ByTypeAndDays(int type, int days)
    {
        return ConfTable.Get(m_Data, type, days);
    }
}
