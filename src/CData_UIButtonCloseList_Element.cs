/// <summary>
/// One screen's close button: the field of its view script that holds it.
/// </summary>
public class CData_UIButtonCloseList_Element
{
    public string m_FramName;
    public string m_CloseName;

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
