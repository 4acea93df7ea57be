/// <summary>
/// Battle report wrapper whose Serialize and UnSerialize read and write nothing.
/// </summary>
public class CBattleReport : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
