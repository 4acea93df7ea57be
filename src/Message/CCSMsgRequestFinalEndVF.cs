/// <summary>
/// Sends a battle end result that carries a counted hero list.
/// </summary>
public class CCSMsgRequestFinalEndVF : Wrapper
{
    public byte m_ucWin;
    public byte[] m_vecHeroID;
    public string verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        // m_vecHeroID must not be null, because its length is written first as the count.
        pack.PutUShort((ushort)m_vecHeroID.Length);
        pack.PutBytes(m_vecHeroID);
        pack.PutStringNoZeroEnd(verifyinfo);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
