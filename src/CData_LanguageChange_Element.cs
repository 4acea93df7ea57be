/// <summary>
/// The settings of one language: its currency code.
/// </summary>
public class CData_LanguageChange_Element
{
    public int m_LanguageID;
    public string m_Money;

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
