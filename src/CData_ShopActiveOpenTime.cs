/*
 * Keeps each activity shop's translated name, open type, open days and durations by shop type;
 * Init clears the shared table and requests the config, and LoadData fills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of activity shop opening times keyed by shop type.
/// </summary>
public class CData_ShopActiveOpenTime
{
    static CData_ShopActiveOpenTime m_Instance;

    Dictionary<int, CData_ShopActiveOpenTime_Element> m_Data = new Dictionary<int, CData_ShopActiveOpenTime_Element>();

    public static CData_ShopActiveOpenTime GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_ShopActiveOpenTime();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("ShopActiveOpenTime.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("ShopActiveOpenTime", szText, m_Data, element => element.m_ShopType, (line, element) =>
        {
            element.m_ShopType = line.GetInt();
            element.m_ShopName = line.GetLanString();
            element.m_OpenType = line.GetInt();
            // Open days and last times are int arrays, so one shop can list several of each.
            element.m_OpenDay = line.GetIntAry();
            element.m_LastTime = line.GetIntAry();
        });
    }

    public CData_ShopActiveOpenTime_Element GetValue_ByShopType(int shopType)
    {
        // Returns the row for one shop type from whatever has loaded.
        return ConfTable.Get(m_Data, shopType);
    }
}
