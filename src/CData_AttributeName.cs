/*
 * Holds interface texts in one keyed dictionary: Init empties it and requests the config, and
 * LoadData fills it when the text arrives.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of interface texts by key; each text is translated through CLanguage when
/// loaded.
/// </summary>
public class CData_AttributeName
{
    static CData_AttributeName m_Instance;

    Dictionary<string, CData_AttributeName_Element> m_Data = new Dictionary<string, CData_AttributeName_Element>();

    public static CData_AttributeName GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_AttributeName();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the singleton, so rows always land in the shared instance's
        // table; until it runs, lookups see an empty table.
        ConfFact.ReqConf("AttributeName.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("AttributeName", szText, m_Data, element => element.m_Index, (line, element) =>
        {
            // The key column is read first, before the translated name.
            element.m_Index = line.GetString();
            element.m_Name = line.GetLanString();
        });
    }

    public CData_AttributeName_Element GetValue_ByIndex(string index)
    {
        return ConfTable.Get(m_Data, index);
    }
}
