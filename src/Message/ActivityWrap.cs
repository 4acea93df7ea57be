/// <summary>
/// Receives the activity counters as five single bytes, followed by the forever-flag bytes.
/// </summary>
public class ActivityWrap : Wrapper
{
    public SystemGlobal.Activity m_activity = new SystemGlobal.Activity();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_activity.m_ucIsSign = pack.GetByte();
        m_activity.m_ucBuyFatigueCount = pack.GetByte();
        m_activity.m_ucHandGoldCount = pack.GetByte();
        m_activity.m_ucGiveKudoCnt = pack.GetByte();
        m_activity.m_ucDragonLairCount = pack.GetByte();
        // Reads as many bytes as m_ucForever already holds; that length comes from Activity, not
        // from the packet.
        pack.GetBytes(m_activity.m_ucForever);
    }
}
