/// <summary>
/// One screen's close button: the field of its view script that holds it.
/// </summary>
public class CData_UIButtonCloseList_Element : ConfElement
{
    public string m_FramName;
    public string m_CloseName;
}
