/*
 * Maps each gift's item ID to its type; Init clears the shared table and requests the config, and
 * LoadData refills it from the text.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of gifts keyed by the gift's item ID.
/// </summary>
public class CData_Present
{
    static CData_Present m_Instance;

    Dictionary<int, CData_Present_Element> m_Data = new Dictionary<int, CData_Present_Element>();

    public static CData_Present GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Present();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the singleton, so loads always fill the shared table.
        ConfFact.ReqConf("Present.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("Present", szText, m_Data, element => element.m_ItemId, (line, element) =>
        {
            element.m_ItemId = line.GetInt();
            element.m_Type = line.GetInt();
        });
    }

    public CData_Present_Element GetValue_ByItemId(int itemId)
    {
        // Looks up one gift by item ID.
        return ConfTable.Get(m_Data, itemId);
    }
}
