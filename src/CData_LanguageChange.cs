/*
 * Maps each language ID to a money string; Init empties the shared table and requests the config,
 * and LoadData fills it once the text arrives.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of per-language settings keyed by language ID.
/// </summary>
public class CData_LanguageChange
{
    static CData_LanguageChange m_Instance;

    Dictionary<int, CData_LanguageChange_Element> m_Data = new Dictionary<int, CData_LanguageChange_Element>();

    public static CData_LanguageChange GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_LanguageChange();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("LanguageChange.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("LanguageChange", szText, m_Data, element => element.m_LanguageID, (line, element) =>
        {
            element.m_LanguageID = line.GetInt();
            // Read with GetString, not GetLanString, so the value is stored untranslated.
            element.m_Money = line.GetString();
        });
    }

    public CData_LanguageChange_Element GetValue_ByLanguageID(int languageID)
    {
        // Lookups hit the singleton's dictionary, which stays empty until the callback runs.
        return ConfTable.Get(m_Data, languageID);
    }
}
