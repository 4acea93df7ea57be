/// <summary>
/// Start and end phases of a battle, BaType_Start being the default.
/// </summary>
public enum BattleState
{
    BaType_Start,
    BaType_End,
}
