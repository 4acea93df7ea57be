/// <summary>
/// The settings of one language: its currency code.
/// </summary>
public class CData_LanguageChange_Element : ConfElement
{
    public int m_LanguageID;
    public string m_Money;
}
