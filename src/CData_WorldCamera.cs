/*
 * Keeps world map chapters with their entry limits by chapter ID; Init clears the shared table and
 * requests the config, and LoadData fills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of world map chapters in order, keyed by chapter ID.
/// </summary>
public class CData_WorldCamera
{
    static CData_WorldCamera m_Instance;

    Dictionary<int, CData_WorldCamera_Element> m_Data = new Dictionary<int, CData_WorldCamera_Element>();

    public static CData_WorldCamera GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_WorldCamera();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the singleton's LoadData, so the rows always reach the shared
        // instance.
        ConfFact.ReqConf("WorldCamera.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("WorldCamera", szText, m_Data, element => element.m_ID, (line, element) =>
        {
            element.m_ID = line.GetInt();
            element.m_EnterLimit = line.GetInt();
        });
    }

    public Dictionary<int, CData_WorldCamera_Element> GetAll()
    {
        // Returns the live dictionary, not a copy, so a caller's edits change the table for
        // everyone.
        return m_Data;
    }
}
