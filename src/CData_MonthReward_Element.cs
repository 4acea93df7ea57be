/// <summary>
/// One sign-in day of a month type.
/// </summary>
public class CData_MonthReward_Element : ConfElement
{
    public int m_Type;
    public int m_Days;
}
