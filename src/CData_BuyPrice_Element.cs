/// <summary>
/// The prices of one purchase type: triples of first count;last count;price.
/// </summary>
public class CData_BuyPrice_Element
{
    public int m_Type;
    public int[] m_Price;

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
