/*
 * Keeps guide steps in a two-level table keyed by guide ID and then step; Init clears it and
 * requests the config, LoadData fills it, and callers read one step, one guide's steps or
 * everything.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of guide steps keyed by guide ID and step (sub ID, from 1).
/// </summary>
public class CData_Tutorial
{
    static CData_Tutorial m_Instance;

    Dictionary<int, Dictionary<int, CData_Tutorial_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Tutorial_Element>>();

    public static CData_Tutorial GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Tutorial();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Tutorial.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        // The guide ID picks the outer dictionary and the sub ID picks the step within it.
        ConfTable.Load("Tutorial", szText, m_Data, element => element.m_ID, element => element.m_subID, (line, element) =>
        {
            element.m_ID = line.GetInt();
            element.m_subID = line.GetInt();
            // The fourteen columns are read strictly in this order, so a new field added here
            // needs its column inserted at the same place.
            element.m_fnshop = line.GetInt();
            element.m_condition = line.GetStringAry();
            element.m_condition1 = line.GetStringAry();
            element.m_args = line.GetStringAry();
            element.m_pause = line.GetInt();
            element.m_showcity = line.GetInt();
            element.m_skip = line.GetIntAry();
            element.m_guidestepok = line.GetString();
            element.m_Showarrow = line.GetInt();
            element.m_Showtext = line.GetLanString();
            element.m_Showgirl = line.GetInt();
            element.m_Showvoice = line.GetString();
        });
    }

    public Dictionary<int, Dictionary<int, CData_Tutorial_Element>> GetAll()
    {
        // Returns the live nested dictionaries, so a caller's changes reach every later lookup.
        return m_Data;
    }

    /// <summary>
    /// The steps of one guide keyed by sub ID.
    /// </summary>
    public Dictionary<int, CData_Tutorial_Element> GetValue_ByID(int ID)
    {
        return ConfTable.Get(m_Data, ID);
    }

    public CData_Tutorial_Element GetValue_ByIDAndsubID(int ID, int subID)
    {
        // Guide 3, step 1 is read from guide 3's steps under key 1.
        return ConfTable.Get(m_Data, ID, subID);
    }
}
