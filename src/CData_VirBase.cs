/// <summary>
/// Base for tables that load from text or bytes and write packets.
/// </summary>
public abstract class CData_VirBase
{
    public abstract void LoadData(string szText);

    public abstract void LoadData(byte[] bytes);

    public abstract void Serialize(ref Packet sPack);
}
