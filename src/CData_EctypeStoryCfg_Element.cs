/// <summary>
/// Where one stage sits: its chapter, its grid on the map and its ability type.
/// </summary>
public class CData_EctypeStoryCfg_Element : ConfElement
{
    public int m_EctypeID;
    public int m_ChapterID;
    public int m_EctypeGID;
    public int m_EctypeAbility;
}
