/*
 * Keeps each skill's translated name, icon and tip text by skill ID; Init clears the shared table
 * and requests the config, and LoadData refills it.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of skills keyed by skill ID.
/// </summary>
public class CData_Skill
{
    static CData_Skill m_Instance;

    Dictionary<int, CData_Skill_Element> m_Data = new Dictionary<int, CData_Skill_Element>();

    public static CData_Skill GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Skill();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Skill.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        ConfTable.Load("Skill", szText, m_Data, element => element.m_SkillID, (line, element) =>
        {
            element.m_SkillID = line.GetInt();
            // Name and tip text are translated on load, while the icon between them is read as a
            // plain string.
            element.m_SkillName = line.GetLanString();
            element.m_SkillIcon = line.GetString();
            element.m_SkillTipText = line.GetLanString();
        });
    }

    public CData_Skill_Element GetValue_BySkillID(int skillID)
    {
        // Looks up one skill by ID.
        return ConfTable.Get(m_Data, skillID);
    }
}
