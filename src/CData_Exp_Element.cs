/// <summary>
/// One level of a type: its stamina cap.
/// </summary>
public class CData_Exp_Element : ConfElement
{
    public int m_Type;
    public int m_Level;
    public int m_MaxFatigue;
}
