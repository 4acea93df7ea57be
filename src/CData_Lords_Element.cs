/// <summary>
/// One lord rank: the command exp it needs, its title and title picture.
/// </summary>
public class CData_Lords_Element
{
    public int m_LordLv;
    public int m_LordExp;
    public string m_LordName;
    public string m_LordNamePic;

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
