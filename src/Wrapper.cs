/// <summary>
/// Base for packet payloads; each subclass writes itself into a Packet and reads itself back.
/// </summary>
public abstract class Wrapper
{
    public abstract void Serialize(Packet pack);

    public abstract void UnSerialize(Packet pack);
}
