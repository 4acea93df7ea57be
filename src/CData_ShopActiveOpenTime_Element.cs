/// <summary>
/// When one activity shop opens: type 1 weekly (open weekday, days open), type 2 fixed
/// (year;month;day;hour start and end).
/// </summary>
public class CData_ShopActiveOpenTime_Element : ConfElement
{
    public int m_ShopType;
    public string m_ShopName;
    public int m_OpenType;
    public int[] m_OpenDay;
    public int[] m_LastTime;
}
