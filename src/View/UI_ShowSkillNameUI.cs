using UnityEngine;

/// <summary>
/// View of the skill name banner (prefab UI_ShowSkillName).
/// </summary>
public class UI_ShowSkillNameUI : UIScriptInfo
{
    public GameObject m_Title1;
    public UILabel m_Label_ShowSkillName;
    public GameObject m_Title2;
    public UILabel m_Label_ShowSkillName2;
    public GameObject m_TitleLowQuality;
    public UILabel m_Label_ShowSkillName_LQ;
}
