/*
 * Keeps new-server event rows in a two-level table keyed first by week and then by type, each row
 * holding a translated label, a logo and an end date; Init clears and requests, and LoadData
 * fills.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of new-server events keyed by week and type.
/// </summary>
public class CData_NewServerDate
{
    static CData_NewServerDate m_Instance;

    Dictionary<int, Dictionary<int, CData_NewServerDate_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_NewServerDate_Element>>();

    public static CData_NewServerDate GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_NewServerDate();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("NewServerDate.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        // The first selector gives the outer key and the second the inner one, matching the nested
        // dictionary's shape.
        ConfTable.Load("NewServerDate", szText, m_Data, element => element.m_Weekend, element => element.m_Type, (line, element) =>
        {
            element.m_Weekend = line.GetInt();
            element.m_Type = line.GetInt();
            element.m_LableName = line.GetLanString();
            element.m_PicLogo = line.GetString();
            element.m_EndDate = line.GetInt();
        });
    }

    public CData_NewServerDate_Element GetValue_ByWeekendAndType(int weekend, int type)
    {
        // For week 2 and type 3, the lookup reads type 3 inside week 2's table.
        return ConfTable.Get(m_Data, weekend, type);
    }
}
