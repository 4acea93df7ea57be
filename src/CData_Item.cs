/*
 * Keeps each item's translated name, type, quality, icon and atlas by item ID; Init clears the
 * shared table and requests the config, and LoadData refills it from the text.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of items keyed by item ID.
/// </summary>
public class CData_Item
{
    static CData_Item m_Instance;

    Dictionary<int, CData_Item_Element> m_Data = new Dictionary<int, CData_Item_Element>();

    public static CData_Item GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Item();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Item.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("Item", szText, m_Data, element => element.m_ItemID, (line, element) =>
        {
            element.m_ItemID = line.GetInt();
            element.m_ItemName = line.GetLanString();
            element.m_Type = line.GetInt();
            element.m_Quality = line.GetInt();
            // Icon and atlas are read as untranslated strings, unlike the name above them.
            element.m_Icon = line.GetString();
            element.m_atlas = line.GetString();
        });
    }

    public CData_Item_Element GetValue_ByItemID(int itemID)
    {
        // Finds one item in whatever rows have loaded so far.
        return ConfTable.Get(m_Data, itemID);
    }
}
