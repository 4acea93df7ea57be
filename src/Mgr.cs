using UnityEngine;

/// <summary>
/// The game's manager object: holds the UI manager, the game properties and the remote calls, and
/// runs the per-frame update of the open panels.
/// </summary>
public class Mgr : MonoBehaviour
{
    public static Mgr Instance;
    public static UIManager UI;
    public bool bIntranet;

    void Awake()
    {
        Instance = this;
        UI = new UIManager();
        bIntranet = !ResPathMgr.Settings.Keys.Contains("Intranet") || (bool)ResPathMgr.Settings["Intranet"];
    }

    void Update()
    {
        UI.Update();
    }
}
