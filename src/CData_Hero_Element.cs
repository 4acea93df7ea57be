/// <summary>
/// One hero: its sort value and head picture.
/// </summary>
public class CData_Hero_Element
{
    public int m_ID;
    public int m_Sort;
    public string m_HeadPic;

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
