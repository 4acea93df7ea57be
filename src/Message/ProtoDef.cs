/// <summary>
/// Protocol constants; both unit limits are five.
/// </summary>
public static class ProtoDef
{
    public const int BOY_UNIT_MAX_NUM = 5;
    public const int BATTLE_UNIT_NUM = 5;
}
