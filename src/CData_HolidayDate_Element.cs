/// <summary>
/// One holiday event: its title and its start and end as yyyyMMddHH.
/// </summary>
public class CData_HolidayDate_Element : ConfElement
{
    public int m_Type;
    public string m_HolidayTitle;
    public int m_StartDate;
    public int m_EndDate;
}
