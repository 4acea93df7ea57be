/// <summary>
/// Sends a multi-PVP result in field order.
/// </summary>
public class CCSMsgRequestMultiPvpEnd : Wrapper
{
    public byte m_ucWin;
    public byte m_ucHeroNum;
    public byte[] m_arrHeros;
    public string verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        // m_ucHeroNum is written as set, and the hero bytes follow with no length of their own.
        pack.PutByte(m_ucHeroNum);
        pack.PutBytes(m_arrHeros);
        pack.PutStringNoZeroEnd(verifyinfo);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
