/// <summary>
/// One game setting: its value text under a key.
/// </summary>
public class CData_ParameterConfig_Element : ConfElement
{
    public string m_Index;
    public string m_Value;
}
