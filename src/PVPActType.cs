/// <summary>
/// The PvP modes a gun is chosen for.
/// </summary>
public enum PVPActType
{
    PVPRankAtt,
    PVPRankDef,
    PVPMoreHero,
    UnionPVPAtt,
    UnionPVPDef,
    UnionPvpFinalAtt,
}
