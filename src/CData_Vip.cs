/*
 * Keeps VIP level data, including recharge value, fatigue, prices and a translated description, by
 * level; Init clears the shared table and requests the config, and LoadData fills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of VIP levels keyed by level, from 0 up.
/// </summary>
public class CData_Vip
{
    static CData_Vip m_Instance;

    Dictionary<int, CData_Vip_Element> m_Data = new Dictionary<int, CData_Vip_Element>();

    public static CData_Vip GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Vip();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Vip.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("Vip", szText, m_Data, element => element.m_VipLv, (line, element) =>
        {
            element.m_VipLv = line.GetInt();
            element.m_RechargeValue = line.GetInt();
            element.m_Fatigue = line.GetInt();
            element.m_GetGoldTime = line.GetInt();
            element.m_ItemId = line.GetInt();
            // Both price columns are read as ints, cost price first and agio price second.
            element.m_Costprice = line.GetInt();
            element.m_Agioprice = line.GetInt();
            element.m_Description = line.GetLanString();
        });
    }

    public Dictionary<int, CData_Vip_Element> GetAll()
    {
        // Returns the live dictionary, so callers see and can change the loaded levels directly.
        return m_Data;
    }

    public CData_Vip_Element GetValue_ByVipLv(int vipLv)
    {
        // Level 0 is a valid key, since the table starts from 0.
        return ConfTable.Get(m_Data, vipLv);
    }
}
