/// <summary>
/// The kinds of stage, as the stage table's m_EctypeDifficulty gives them.
/// </summary>
public enum EctypeType
{
    Plot = 1,
    Activity = 2,
    Dragon = 3,
    Devil = 4,
    Castle = 5,
    Lair = 6,
    BossTower = 7,
    Vortex = 8,
    NomanLand = 9,
    Activity14 = 14,
    Activity15 = 15,
    Activity16 = 16,
    Activity17 = 17,
    Activity21 = 21,
}
