/// <summary>
/// One VIP level: recharge needed, stamina buys, gold-hand uses, its gift pack and prices, and its
/// privileges text (line breaks written as "/n").
/// </summary>
public class CData_Vip_Element
{
    public int m_VipLv;
    public int m_RechargeValue;
    public int m_Fatigue;
    public int m_GetGoldTime;
    public int m_ItemId;
    public int m_Costprice;
    public int m_Agioprice;
    public string m_Description;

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
