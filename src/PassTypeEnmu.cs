/// <summary>
/// Kind of stage on the world map, as the stage table's m_EctypeDifficulty holds it.
/// </summary>
public enum PassTypeEnmu
{
    General = 0,
    Elite = 1,
}
