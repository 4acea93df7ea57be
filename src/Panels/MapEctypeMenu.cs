/// <summary>
/// The stage menu of the mission map; the effect marking a stage with a daily task is its asset.
/// </summary>
public class MapEctypeMenu : UIBasePanel
{
    public static string m_HaveDayTaskEffectName = "Effect_HaveDayTask";

    public MapEctypeMenu(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
}
