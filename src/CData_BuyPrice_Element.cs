/// <summary>
/// The prices of one purchase type: triples of first count;last count;price.
/// </summary>
public class CData_BuyPrice_Element : ConfElement
{
    public int m_Type;
    public int[] m_Price;
}
