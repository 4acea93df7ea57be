using System.Collections.Generic;

/// <summary>
/// The shop screen: the shops whose red point is on (set when their goods refresh).
/// </summary>
public class UIShop : UIBasePanel
{
    public enum ShopSource
    {
        PvP,
    }

    private static List<ShopSource> s_listRedShop = new List<ShopSource>();

    public UIShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public static bool RedPointShow(ShopSource source)
    {
        return s_listRedShop.Contains(source);
    }
}
