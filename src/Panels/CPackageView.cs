/// <summary>
/// The item view screen, opened with the item to show.
/// </summary>
public class CPackageView : UIBasePanel
{
    public class PackageShowInfo
    {
        public int itemId;
        public bool bBag;
    }

    public CPackageView(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
}
