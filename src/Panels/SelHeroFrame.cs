/// <summary>
/// The team screen before a battle: told when the battle begins, shows the chosen gun.
/// </summary>
public class SelHeroFrame : UIBasePanel
{
    private bool m_bShowGun;

    public SelHeroFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// The battle has begun: it is under way (its over reply is awaited) and the team screen closes.
    /// </summary>
    public void OnBattleBegin(bool bSuccess)
    {
        if (!bSuccess)
        {
            return;
        }
        SystemGlobal.s_BattleState = BattleState.BaType_Start;
        GameAllEx.isStartFight = true;
        if (actived)
        {
            DeActive();
        }
    }

    public void SetGun(bool bShow)
    {
        m_bShowGun = bShow;
    }

    /// <summary>
    /// The hero-head guide can run while the screen is open and the player has a hero.
    /// </summary>
    public bool CanGuideHero()
    {
        return actived && UnitySystemConf.SystemData.m_heroInfos.Count > 0;
    }
}
