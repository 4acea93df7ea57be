/// <summary>
/// Reasons for a recharge reminder, numbered from zero in order.
/// </summary>
public enum Enum_RechargeRemind
{
    NotEnougMoney,
    GoldHand_NotEnougVIP,
    BuyConfirmFull,
}
