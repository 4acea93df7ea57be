/*
 * Maps the ID of each hero shown in the city to a sound name; Init clears the table and requests
 * its config, and LoadData fills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of the heroes shown in the city, keyed by hero ID.
/// </summary>
public class CData_HeroShowPos
{
    static CData_HeroShowPos m_Instance;

    Dictionary<int, CData_HeroShowPos_Element> m_Data = new Dictionary<int, CData_HeroShowPos_Element>();

    public static CData_HeroShowPos GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_HeroShowPos();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // The callback targets the singleton, so every caller of GetValue_ByID sees rows from the
        // same load.
        ConfFact.ReqConf("HeroShowPos.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("HeroShowPos", szText, m_Data, element => element.m_ID, (line, element) =>
        {
            element.m_ID = line.GetInt();
            element.m_HeroSound = line.GetString();
        });
    }

    public CData_HeroShowPos_Element GetValue_ByID(int ID)
    {
        // Reads the shared dictionary by hero ID.
        return ConfTable.Get(m_Data, ID);
    }
}
