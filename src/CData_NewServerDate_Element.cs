/// <summary>
/// One new-server event: its label, logo and how many days after the server opened it ends.
/// </summary>
public class CData_NewServerDate_Element : ConfElement
{
    public int m_Weekend;
    public int m_Type;
    public string m_LableName;
    public string m_PicLogo;
    public int m_EndDate;
}
