using UnityEngine;

/// <summary>
/// The business activity screen: the monthly sign-in and the turntable pages.
/// </summary>
public class CBusAct : UIBasePanel
{
    private bool m_bShootPage;

    public CBusAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public static CBusAct Instance()
    {
        return Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);
    }

    /// <summary>
    /// Today's sign-in is still to be taken.
    /// </summary>
    public bool CheckMonthRewardRedPoint()
    {
        return SystemGlobal.m_activity != null && SystemGlobal.m_activity.m_ucIsSign == 0;
    }

    /// <summary>
    /// Whether the sign-in page can be signed now (the guide leads to it only then).
    /// </summary>
    public bool CheckIsSigned()
    {
        return CheckMonthRewardRedPoint();
    }

    /// <summary>
    /// Chooses the turntable page.
    /// </summary>
    public void ClooseShoot()
    {
        m_bShootPage = true;
    }

    public void OnBtnClose(GameObject go)
    {
        m_bShootPage = false;
        DeActive();
    }
}
