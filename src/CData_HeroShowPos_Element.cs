/// <summary>
/// One shown hero: its voice lines, separated by ';'.
/// </summary>
public class CData_HeroShowPos_Element : ConfElement
{
    public int m_ID;
    public string m_HeroSound;
}
