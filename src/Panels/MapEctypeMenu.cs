/// <summary>
/// The stage menu of the mission map; the effect marking a stage with a daily task is its asset.
/// </summary>
public class MapEctypeMenu
{
    public static string m_HaveDayTaskEffectName = "Effect_HaveDayTask";
}
