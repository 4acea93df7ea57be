/// <summary>
/// One lord rank: the command exp it needs, its title and title picture.
/// </summary>
public class CData_Lords_Element : ConfElement
{
    public int m_LordLv;
    public int m_LordExp;
    public string m_LordName;
    public string m_LordNamePic;
}
