/// <summary>
/// Reply to CCSMsgRequestVerifyToken: result 0 accepts the login and gives the dialog id of this
/// connection.
/// </summary>
public class CCSMsgResponseVerifyToken : Wrapper
{
    public ushort m_usResultID;
    public short m_shDialogID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
        m_shDialogID = (short)pack.GetUShort();
    }
}
