/// <summary>
/// Message ids, some of which are handler keys in GameAllEx.
/// </summary>
public enum MsgID
{
    C2SReqLogout = 1101,
    S2CNotifyTurnCard = 1102,
    C2SReqSaveRookieStep = 1186,
    S2CNotifyAcceptTask = 2101,
    S2CNotifyUnlockBossTower = 2102,
}
