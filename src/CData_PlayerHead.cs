/*
 * Keeps head icons in a two-level table keyed by head type and then head ID; Init clears the
 * shared table and requests the config, and LoadData fills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of player heads (type 1) and head frames (type 2), keyed by type and ID.
/// </summary>
public class CData_PlayerHead
{
    static CData_PlayerHead m_Instance;

    Dictionary<int, Dictionary<int, CData_PlayerHead_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_PlayerHead_Element>>();

    public static CData_PlayerHead GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_PlayerHead();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("PlayerHead.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        // Type is the outer key and ID the inner one, so heads and frames can reuse the same IDs
        // without clashing.
        ConfTable.Load("PlayerHead", szText, m_Data, element => element.m_HeadType, element => element.m_HeadID, (line, element) =>
        {
            element.m_HeadType = line.GetInt();
            element.m_HeadID = line.GetInt();
            element.m_HeadIcon = line.GetString();
        });
    }

    public CData_PlayerHead_Element GetValue_ByHeadTypeAndHeadID(int headType, int headID)
    {
        // For example, type 2 and ID 7 reads entry 7 from the type 2 table.
        return ConfTable.Get(m_Data, headType, headID);
    }
}
