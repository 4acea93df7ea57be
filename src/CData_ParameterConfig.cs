/*
 * Holds game settings as text values by string key; Init clears the shared table and requests the
 * config, and LoadData fills it when the text arrives.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of game settings: a text value under each key.
/// </summary>
public class CData_ParameterConfig
{
    static CData_ParameterConfig m_Instance;

    Dictionary<string, CData_ParameterConfig_Element> m_Data = new Dictionary<string, CData_ParameterConfig_Element>();

    public static CData_ParameterConfig GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_ParameterConfig();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("ParameterConfig.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("ParameterConfig", szText, m_Data, element => element.m_Index, (line, element) =>
        {
            element.m_Index = line.GetString();
            // Values are kept as raw strings; no number parsing happens here.
            element.m_Value = line.GetString();
        });
    }

    public CData_ParameterConfig_Element GetValue_ByIndex(string index)
    {
        // The key is matched as the exact, case-sensitive string read from the first column.
        return ConfTable.Get(m_Data, index);
    }
}
