/// <summary>
/// One level of a type: its stamina cap.
/// </summary>
public class CData_Exp_Element
{
    public int m_Type;
    public int m_Level;
    public int m_MaxFatigue;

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
