/// <summary>
/// When one activity shop opens: type 1 weekly (open weekday, days open), type 2 fixed
/// (year;month;day;hour start and end).
/// </summary>
public class CData_ShopActiveOpenTime_Element
{
    public int m_ShopType;
    public string m_ShopName;
    public int m_OpenType;
    public int[] m_OpenDay;
    public int[] m_LastTime;

    /// <summary>
    /// Starts true so an element made by a failed lookup reports an error; the loader sets it to false.
    /// </summary>
    public bool m_bError = true;

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
}
