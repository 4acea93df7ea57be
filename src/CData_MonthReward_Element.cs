/// <summary>
/// One sign-in day of a month type.
/// </summary>
public class CData_MonthReward_Element
{
    public int m_Type;
    public int m_Days;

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
