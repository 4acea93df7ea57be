/// <summary>
/// The game's property holders reached as Mgr.Prop.
/// </summary>
public class PropMgr
{
    public WorldMap WorldMap = new WorldMap();
}
