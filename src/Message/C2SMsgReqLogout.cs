/// <summary>
/// A logout request whose body is empty.
/// </summary>
public class C2SMsgReqLogout : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
