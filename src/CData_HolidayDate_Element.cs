/// <summary>
/// One holiday event: its title and its start and end as yyyyMMddHH.
/// </summary>
public class CData_HolidayDate_Element
{
    public int m_Type;
    public string m_HolidayTitle;
    public int m_StartDate;
    public int m_EndDate;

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
