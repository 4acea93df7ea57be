/// <summary>
/// One head or frame: its icon.
/// </summary>
public class CData_PlayerHead_Element : ConfElement
{
    public int m_HeadType;
    public int m_HeadID;
    public string m_HeadIcon;
}
