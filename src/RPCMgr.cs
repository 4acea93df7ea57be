/// <summary>
/// The remote calls: Remote sends the game's requests, Client takes the server's replies.
/// </summary>
public class RPCMgr
{
    public AppInterface Remote = new AppImpl();
    public ClientInterface Client = new ClientImpl();
}
