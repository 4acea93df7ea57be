/// <summary>
/// One head or frame: its icon.
/// </summary>
public class CData_PlayerHead_Element
{
    public int m_HeadType;
    public int m_HeadID;
    public string m_HeadIcon;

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
