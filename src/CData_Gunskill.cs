/*
 * Maps each gun ID to its picture, skill ID and evolution level; Init clears the shared table and
 * requests the config, and LoadData refills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of guns keyed by gun ID.
/// </summary>
public class CData_Gunskill
{
    static CData_Gunskill m_Instance;

    Dictionary<int, CData_Gunskill_Element> m_Data = new Dictionary<int, CData_Gunskill_Element>();

    public static CData_Gunskill GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Gunskill();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Passing GetInstance().LoadData binds the callback to the singleton rather than to the
        // instance Init ran on.
        ConfFact.ReqConf("Gunskill.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("Gunskill", szText, m_Data, element => element.m_GunID, (line, element) =>
        {
            element.m_GunID = line.GetInt();
            element.m_GunPic = line.GetString();
            element.m_GunskillID = line.GetInt();
            element.m_EvolutionLv = line.GetInt();
        });
    }

    public CData_Gunskill_Element GetValue_ByGunID(int gunID)
    {
        // Returns the element for one gun ID as ConfTable.Get finds it.
        return ConfTable.Get(m_Data, gunID);
    }
}
