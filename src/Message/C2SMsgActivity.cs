/// <summary>
/// Sends an activity request as two ushorts, the type and then the position.
/// </summary>
public class C2SMsgActivity : Wrapper
{
    public ushort m_usType;
    public ushort m_usPos;

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usType);
        pack.PutUShort(m_usPos);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
