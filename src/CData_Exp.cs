/*
 * Looks up per-level data, such as maximum fatigue, in a two-level table keyed first by type and
 * then by level; LoadData fills it after Init requests the config.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of level data keyed by type (1 player) and level.
/// </summary>
public class CData_Exp
{
    static CData_Exp m_Instance;

    Dictionary<int, Dictionary<int, CData_Exp_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Exp_Element>>();

    public static CData_Exp GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Exp();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Exp.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        // The two selectors give the outer key (type) and the inner key (level), matching the
        // nested dictionary.
        ConfTable.Load("Exp", szText, m_Data, element => element.m_Type, element => element.m_Level, (line, element) =>
        {
            element.m_Type = line.GetInt();
            element.m_Level = line.GetInt();
            element.m_MaxFatigue = line.GetInt();
        });
    }

    public CData_Exp_Element GetValue_BytypeAndLevel(int type, int level)
    {
        // For example, type 1 and level 10 looks in type 1's inner table for level 10.
        return ConfTable.Get(m_Data, type, level);
    }
}
