/*
 * Keeps pet head pictures in a two-level table keyed by pet ID and then attribute level; Init
 * clears the shared table and requests the config, and LoadData fills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of pets keyed by pet ID and attribute level.
/// </summary>
public class CData_Pet
{
    static CData_Pet m_Instance;

    Dictionary<int, Dictionary<int, CData_Pet_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Pet_Element>>();

    public static CData_Pet GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Pet();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Pet.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        // Pet ID selects the outer dictionary and attribute level the inner one.
        ConfTable.Load("Pet", szText, m_Data, element => element.m_PetID, element => element.m_AttLv, (line, element) =>
        {
            element.m_PetID = line.GetInt();
            element.m_AttLv = line.GetInt();
            element.m_PetHeadPic = line.GetString();
        });
    }

    public CData_Pet_Element GetValue_ByPetIDAndAttLv(int petID, int attLv)
    {
        // Pet 5 at attribute level 2 is read from pet 5's inner table under key 2.
        return ConfTable.Get(m_Data, petID, attLv);
    }
}
