/*
 * Keeps each holiday event's translated title and its start and end dates by event type; LoadData
 * refills the table after Init clears it and requests the config.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of holiday events keyed by event type.
/// </summary>
public class CData_HolidayDate
{
    static CData_HolidayDate m_Instance;

    Dictionary<int, CData_HolidayDate_Element> m_Data = new Dictionary<int, CData_HolidayDate_Element>();

    public static CData_HolidayDate GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_HolidayDate();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("HolidayDate.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("HolidayDate", szText, m_Data, element => element.m_Type, (line, element) =>
        {
            element.m_Type = line.GetInt();
            element.m_HolidayTitle = line.GetLanString();
            // Start and end are read as plain ints from the text, with no date parsing here.
            element.m_StartDate = line.GetInt();
            element.m_EndDate = line.GetInt();
        });
    }

    public CData_HolidayDate_Element GetValue_ByType(int type)
    {
        // Lookups go through ConfTable.Get on the shared dictionary.
        return ConfTable.Get(m_Data, type);
    }
}
