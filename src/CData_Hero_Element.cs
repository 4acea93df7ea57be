/// <summary>
/// One hero: its sort value and head picture.
/// </summary>
public class CData_Hero_Element : ConfElement
{
    public int m_ID;
    public int m_Sort;
    public string m_HeadPic;
}
