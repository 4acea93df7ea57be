/// <summary>
/// One skill: name, icon and tip text (line breaks written as "/n").
/// </summary>
public class CData_Skill_Element : ConfElement
{
    public int m_SkillID;
    public string m_SkillName;
    public string m_SkillIcon;
    public string m_SkillTipText;
}
