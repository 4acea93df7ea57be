/// <summary>
/// Starts at BaType_NONE, which is 0 and is also SystemGlobal.s_morePvpBattleType's starting value.
/// </summary>
public enum subMorePvpBattleType
{
    BaType_NONE,
    BaType_MOREPVP,
    BaType_GroupBattle,
    BaType_GroupFinal,
}
