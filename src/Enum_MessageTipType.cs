/// <summary>
/// Kinds of message tip, numbered from zero in order.
/// </summary>
public enum Enum_MessageTipType
{
    ShowMsg_Buy_Success,
    BuyConfirmCountFull,
    ShowMsg_HandGold_Count_Full,
}
