/// <summary>
/// Receives the id of an accepted task as a four-byte int.
/// </summary>
public class AcceptTaskWrap : Wrapper
{
    public int m_uiTaskID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiTaskID = pack.GetInt();
    }
}
