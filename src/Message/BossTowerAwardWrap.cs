/// <summary>
/// Receives a boss tower award reply: a result byte, then the floor as an int.
/// </summary>
public class BossTowerAwardWrap : Wrapper
{
    public byte m_ucRet;
    public int m_iFloor;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_iFloor = pack.GetInt();
    }
}
