/// <summary>
/// Multi-PVP results: zero for failure, one for victory.
/// </summary>
public enum Enum_MultiPvp_Ret
{
    Ret_MultiPvp_Failed = 0,
    Ret_MultiPvp_Victory = 1,
}
