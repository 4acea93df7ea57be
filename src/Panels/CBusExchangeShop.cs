/// <summary>
/// The activity exchange shop.
/// </summary>
public class CBusExchangeShop : UIBasePanel
{
    public CBusExchangeShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void SendGetActShopInfo(int nShopID)
    {
        // The shop ID goes out as one byte, so a value above 255 keeps only its low 8 bits, e.g.
        // 300 is sent as 44.
        AppInvoker.CallServer(MessageKind.CS_MSGID_RequestActShopInfo, new object[] { (byte)nShopID });
    }
}
