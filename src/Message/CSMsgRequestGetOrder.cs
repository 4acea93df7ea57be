/// <summary>
/// Sent to ask for an order and read back from the order reply, as two ushorts in the same order
/// both ways.
/// </summary>
public class CSMsgRequestGetOrder : Wrapper
{
    public ushort m_usType;
    public ushort m_usCash;

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usType);
        pack.PutUShort(m_usCash);
    }

    public override void UnSerialize(Packet pack)
    {
        m_usType = pack.GetUShort();
        m_usCash = pack.GetUShort();
    }
}
