/// <summary>
/// Sends an item use: the hero as a byte, the use count as a ushort, then the item id as a uint.
/// </summary>
public class C2SMsgUseItem : Wrapper
{
    public byte m_ucHeroID;
    public ushort m_usUseCount;
    public uint m_uiItemID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutUShort(m_usUseCount);
        pack.PutUInt(m_uiItemID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
