/// <summary>
/// The business achievement screen.
/// </summary>
public class CBusAchievement : UIBasePanel
{
    public CBusAchievement(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// Showing the screen only redraws its view through RefreshView; this panel keeps no state of
    /// its own.
    /// </summary>
    public void ShowUI()
    {
        RefreshView();
    }
}
