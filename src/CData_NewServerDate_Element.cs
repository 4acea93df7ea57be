/// <summary>
/// One new-server event: its label, logo and how many days after the server opened it ends.
/// </summary>
public class CData_NewServerDate_Element
{
    public int m_Weekend;
    public int m_Type;
    public string m_LableName;
    public string m_PicLogo;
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
