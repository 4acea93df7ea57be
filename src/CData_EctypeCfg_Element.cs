/// <summary>
/// One stage: its type, read as EctypeType.
/// </summary>
public class CData_EctypeCfg_Element
{
    public int m_EctypeID;
    public int m_EctypeDifficulty;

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
