public enum MsgID
{
    C2SReqLogout = 1101,
    S2CNotifyTurnCard = 1102,
    C2SReqSaveRookieStep = 1186,
}
