/// <summary>
/// One shown hero: its voice lines, separated by ';'.
/// </summary>
public class CData_HeroShowPos_Element
{
    public int m_ID;
    public string m_HeroSound;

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
