/*
 * Maps each stage ID to its difficulty: Init clears the shared table and requests the config, and
 * LoadData refills it from the text.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of stages keyed by stage ID.
/// </summary>
public class CData_EctypeCfg
{
    static CData_EctypeCfg m_Instance;

    Dictionary<int, CData_EctypeCfg_Element> m_Data = new Dictionary<int, CData_EctypeCfg_Element>();

    public static CData_EctypeCfg GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_EctypeCfg();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("EctypeCfg.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("EctypeCfg", szText, m_Data, element => element.m_EctypeID, (line, element) =>
        {
            element.m_EctypeID = line.GetInt();
            element.m_EctypeDifficulty = line.GetInt();
        });
    }

    public CData_EctypeCfg_Element GetValue_ByEctypeID(int ectypeID)
    {
        // Reads whatever has loaded so far; before the callback runs, the table is empty.
        return ConfTable.Get(m_Data, ectypeID);
    }
}
