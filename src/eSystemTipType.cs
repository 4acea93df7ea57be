/// <summary>
/// Two tip types: SimpleTxt_Confirm is 0 and SimpleTxt_ConfirmAndCancel is 1.
/// </summary>
public enum eSystemTipType
{
    SimpleTxt_Confirm,
    SimpleTxt_ConfirmAndCancel,
}
