/// <summary>
/// Battle kinds, with BaType_NONE first so it is the default value.
/// </summary>
public enum BattleType
{
    BaType_NONE,
    BaType_PVE,
    BaType_PVP,
    BaType_MOREPVP,
}
