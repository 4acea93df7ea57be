/// <summary>
/// Receives a sweep reply: a result byte, a count byte, then the pass id as an int.
/// </summary>
public class SweepWrap : Wrapper
{
    public byte m_ucRet;
    public byte m_ucCount;
    public int m_iPassID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucCount = pack.GetByte();
        m_iPassID = pack.GetInt();
    }
}
