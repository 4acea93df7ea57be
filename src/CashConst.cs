/// <summary>
/// Bit positions in SystemData.m_usCashFlag.
/// </summary>
public enum CashConst
{
    FIRSTVIPBuy = 13,
}
