/// <summary>
/// One interface text under a key.
/// </summary>
public class CData_AttributeName_Element : ConfElement
{
    public string m_Index;
    public string m_Name;
}
