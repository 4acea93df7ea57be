/// <summary>
/// The activities that run as holidays (HolidayDate types).
/// </summary>
public enum Act_List
{
    Act_FirstRecharge = 1,
    Act_GrowthRecharge = 2,
}
