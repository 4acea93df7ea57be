/// <summary>
/// Sends a PVP result in field order.
/// </summary>
public class C2SMsgPVPEnd : Wrapper
{
    public byte m_ucWin;
    public byte[] m_arrHeros;
    public byte m_ucGunID;
    public string verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        // The hero bytes are sent raw with no count, and a null array writes nothing.
        pack.PutBytes(m_arrHeros);
        pack.PutByte(m_ucGunID);
        pack.PutStringNoZeroEnd(verifyinfo);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
