/// <summary>
/// Currency ids, with None as zero and the others counting up from one.
/// </summary>
public enum MoneyID
{
    Money_ID_None,
    Money_ID_Gold,
    Money_ID_Fatigue,
    Money_ID_Diamond,
    Money_ID_HolidayMoney1,
    Money_ID_HolidayMoney2,
}
