/// <summary>
/// One gun: its picture, its skill and the level at which it evolves.
/// </summary>
public class CData_Gunskill_Element
{
    public int m_GunID;
    public string m_GunPic;
    public int m_GunskillID;
    public int m_EvolutionLv;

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
