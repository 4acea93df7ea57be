using UnityEngine;

/// <summary>
/// The game's manager object: holds the UI manager, the game properties and the remote calls, and
/// runs the per-frame update of the open panels.
/// </summary>
public class Mgr : MonoBehaviour
{
    public static Mgr Instance;
    public static UIManager UI;
    public static RPCMgr RPC;
    public static PropMgr Prop;
    public bool bIntranet;
    public InitServerConfig initServer = new InitServerConfig();

    void Awake()
    {
        Instance = this;
        UI = new UIManager();
        RPC = new RPCMgr();
        Prop = new PropMgr();
        bIntranet = !ResPathMgr.Settings.Keys.Contains("Intranet") || (bool)ResPathMgr.Settings["Intranet"];
    }

    void Update()
    {
        UI.Update();
        GameTimeMgr.Instance.Update();
    }
}
