/// <summary>
/// One entry of the server list (assets/serverlist.json). ser_recommend holds flags as a numeric
/// string: bit 1 recommended, bit 2 maintenance.
/// </summary>
public class GameServerObj
{
    public int ser_id;
    public string ser_name;
    public string ser_ip;
    public int ser_port;
    public string ser_recommend;
}
