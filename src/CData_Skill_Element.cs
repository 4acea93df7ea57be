/// <summary>
/// One skill: name, icon and tip text (line breaks written as "/n").
/// </summary>
public class CData_Skill_Element
{
    public int m_SkillID;
    public string m_SkillName;
    public string m_SkillIcon;
    public string m_SkillTipText;

    /// <summary>
    /// Starts true so an element made by a failed lookup reports an error; the loader sets it to false.
    /// </summary>
    public bool m_bError = true;

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
}
