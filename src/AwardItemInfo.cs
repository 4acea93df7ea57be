/// <summary>
/// One awarded item, read from a packet as ID then count; Serialize writes nothing.
/// </summary>
public class AwardItemInfo : Wrapper
{
    public uint uiItemID;
    public uint uiItemNum;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        uiItemID = pack.GetUInt();
        uiItemNum = pack.GetUInt();
    }
}
