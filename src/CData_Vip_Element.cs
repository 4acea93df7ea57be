/// <summary>
/// One VIP level: recharge needed, stamina buys, gold-hand uses, its gift pack and prices, and its
/// privileges text (line breaks written as "/n").
/// </summary>
public class CData_Vip_Element : ConfElement
{
    public int m_VipLv;
    public int m_RechargeValue;
    public int m_Fatigue;
    public int m_GetGoldTime;
    public int m_ItemId;
    public int m_Costprice;
    public int m_Agioprice;
    public string m_Description;
}
