/// <summary>
/// The hero lead screen, opened on one of its pages (eRoleFrameSubType).
/// </summary>
public class OpenRoleFrame : UIBasePanel
{
    public UI_RoleFrameUI m_RoleFrameInfo;

    public OpenRoleFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_RoleFrameInfo = frameObj.GetComponent<UI_RoleFrameUI>();
    }
}
