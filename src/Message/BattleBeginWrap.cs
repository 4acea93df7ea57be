/// <summary>
/// Receives the result of a battle start as a single byte.
/// </summary>
public class BattleBeginWrap : Wrapper
{
    public byte m_ucRet;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
    }
}
