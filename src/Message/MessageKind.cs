public enum MessageKind
{
    CS_MSGID_RequestVerifyToken = 1001,
    CS_MSGID_ResponseVerifyToken = 1002,
    CS_MSGID_RequestHello = 1003,
    CS_MSGID_ResponseHello = 1004,
    CS_MSGID_NotifySign = 1005,
    CS_MSGID_RequestVerifySign = 1006,
    CS_MSGID_ResponseVerifySign = 1007,
    CS_MSGID_NotifyChestItem = 1008,
    CS_MSGID_ReqGetGroupTip = 1256,
    CS_MSGID_RequestActShopInfo = 1301,
    CS_MSGID_RequestHallFameInfo = 1302,
    CS_MSGID_RequestUnionData = 1303,
    CS_MSGID_RequestPVPInfo = 1304,
    CS_MSGID_RequestShare = 1305,
    CS_MSGID_RequestUseHero = 1306,
    CS_MSGID_RequestDrawInfo = 1307,
}
