/// <summary>
/// Receives an item drop result: a result byte, an item count byte, then each item in turn.
/// </summary>
public class OpenDropItemWrap : Wrapper
{
    public byte m_ucRet;
    public AwardItemInfo[] m_arrItems = new AwardItemInfo[0];

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        // The count is a single byte, so the list holds at most 255 items, and zero leaves it
        // empty.
        m_arrItems = new AwardItemInfo[pack.GetByte()];
        for (int i = 0; i < m_arrItems.Length; i++)
        {
            m_arrItems[i] = new AwardItemInfo();
            m_arrItems[i].UnSerialize(pack);
        }
    }
}
