/*
 * Places each stage in a chapter: Init clears the shared table and requests the config, LoadData
 * fills one entry per line keyed by stage ID, and callers read single stages or the whole table.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of the story placement of stages, keyed by stage ID.
/// </summary>
public class CData_EctypeStoryCfg
{
    static CData_EctypeStoryCfg m_Instance;

    Dictionary<int, CData_EctypeStoryCfg_Element> m_Data = new Dictionary<int, CData_EctypeStoryCfg_Element>();

    public static CData_EctypeStoryCfg GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_EctypeStoryCfg();
        }
        return m_Instance;
    }

    public void Init()
    {
        // Clearing first keeps stages from an earlier load out of the new table.
        m_Data.Clear();
        ConfFact.ReqConf("EctypeStoryCfg.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("EctypeStoryCfg", szText, m_Data, element => element.m_EctypeID, (line, element) =>
        {
            element.m_EctypeID = line.GetInt();
            element.m_ChapterID = line.GetInt();
            element.m_EctypeGID = line.GetInt();
            element.m_EctypeAbility = line.GetInt();
        });
    }

    public CData_EctypeStoryCfg_Element GetValue_ByEctypeID(int ectypeID)
    {
        return ConfTable.Get(m_Data, ectypeID);
    }

    public Dictionary<int, CData_EctypeStoryCfg_Element> GetAll()
    {
        // Returns the live dictionary, not a copy, so any change a caller makes alters the table
        // every other caller reads.
        return m_Data;
    }
}
