public class OpenDropItemWrap : Wrapper
{
    public byte m_ucRet;
    public AwardItemInfo[] m_arrItems = new AwardItemInfo[0];

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRet);
        pack.PutByte((byte)m_arrItems.Length);
        foreach (AwardItemInfo item in m_arrItems)
        {
            item.Serialize(pack);
        }
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_arrItems = new AwardItemInfo[pack.GetByte()];
        for (int i = 0; i < m_arrItems.Length; i++)
        {
            m_arrItems[i] = new AwardItemInfo();
            m_arrItems[i].UnSerialize(pack);
        }
    }
}
