/// <summary>
/// Where one stage sits: its chapter, its grid on the map and its ability type.
/// </summary>
public class CData_EctypeStoryCfg_Element
{
    public int m_EctypeID;
    public int m_ChapterID;
    public int m_EctypeGID;
    public int m_EctypeAbility;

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
