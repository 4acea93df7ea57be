/*
 * Maps a screen's object name to the name of its close button; Init clears the shared table and
 * requests the config, and LoadData fills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of the close button of each screen, keyed by the screen's object name.
/// </summary>
public class CData_UIButtonCloseList
{
    static CData_UIButtonCloseList m_Instance;

    Dictionary<string, CData_UIButtonCloseList_Element> m_Data = new Dictionary<string, CData_UIButtonCloseList_Element>();

    public static CData_UIButtonCloseList GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_UIButtonCloseList();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UIButtonCloseList.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("UIButtonCloseList", szText, m_Data, element => element.m_FramName, (line, element) =>
        {
            // Both columns are plain strings, read without translation because they name objects
            // rather than texts.
            element.m_FramName = line.GetString();
            element.m_CloseName = line.GetString();
        });
    }

    public CData_UIButtonCloseList_Element GetValue_ByFramName(string framName)
    {
        // The lookup uses the exact, case-sensitive screen name as the key.
        return ConfTable.Get(m_Data, framName);
    }
}
