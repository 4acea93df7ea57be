/// <summary>
/// Receives the newly unlocked boss tower floor as an int.
/// </summary>
public class UnlockBossTowerWrap : Wrapper
{
    public int m_iFloor;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_iFloor = pack.GetInt();
    }
}
