/*
 * Maps each lord level to its experience, translated name and name picture; Init clears the shared
 * table and requests the config, and LoadData refills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of lord ranks keyed by lord level.
/// </summary>
public class CData_Lords
{
    static CData_Lords m_Instance;

    Dictionary<int, CData_Lords_Element> m_Data = new Dictionary<int, CData_Lords_Element>();

    public static CData_Lords GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Lords();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Lords.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("Lords", szText, m_Data, element => element.m_LordLv, (line, element) =>
        {
            element.m_LordLv = line.GetInt();
            // Experience is read as one int per level; the name after it goes through translation.
            element.m_LordExp = line.GetInt();
            element.m_LordName = line.GetLanString();
            element.m_LordNamePic = line.GetString();
        });
    }

    public CData_Lords_Element GetValue_ByLordLv(int lordLv)
    {
        // Returns the row for one lord level from the loaded table.
        return ConfTable.Get(m_Data, lordLv);
    }
}
