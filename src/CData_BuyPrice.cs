/*
 * Keeps purchase prices per type in one shared dictionary, cleared by Init and refilled by
 * LoadData once the requested config text arrives.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of purchase prices keyed by purchase type.
/// </summary>
public class CData_BuyPrice
{
    static CData_BuyPrice m_Instance;

    Dictionary<int, CData_BuyPrice_Element> m_Data = new Dictionary<int, CData_BuyPrice_Element>();

    public static CData_BuyPrice GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_BuyPrice();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("BuyPrice.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("BuyPrice", szText, m_Data, element => element.m_Type, (line, element) =>
        {
            element.m_Type = line.GetInt();
            // Each type keeps an int array rather than one number, so one row can carry several
            // prices.
            element.m_Price = line.GetIntAry();
        });
    }

    public CData_BuyPrice_Element GetValue_ByType(int type)
    {
        // Looks up the loaded dictionary by type through ConfTable.Get.
        return ConfTable.Get(m_Data, type);
    }
}
