/*
 * Keeps each hero's sort value and head picture by hero ID, loaded in two steps: Init clears and
 * requests, and LoadData fills the table.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of heroes keyed by hero ID.
/// </summary>
public class CData_Hero
{
    static CData_Hero m_Instance;

    Dictionary<int, CData_Hero_Element> m_Data = new Dictionary<int, CData_Hero_Element>();

    public static CData_Hero GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Hero();
        }
        return m_Instance;
    }

    public void Init()
    {
        // Clearing before the request means the table stays empty until the callback fires.
        m_Data.Clear();
        ConfFact.ReqConf("Hero.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        // Each line's first column becomes the key; the reader calls take columns in sequence, so
        // their order follows the file.
        ConfTable.Load("Hero", szText, m_Data, element => element.m_ID, (line, element) =>
        {
            element.m_ID = line.GetInt();
            element.m_Sort = line.GetInt();
            element.m_HeadPic = line.GetString();
        });
    }

    public CData_Hero_Element GetValue_ByID(int ID)
    {
        return ConfTable.Get(m_Data, ID);
    }
}
