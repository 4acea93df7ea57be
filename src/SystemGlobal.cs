/*
 * Keeps cross-screen state in static fields that any code can read or change: activity counters,
 * tutorial IDs, and the current battle's type, state, PVP subtype and begin data. isNormalPVP and
 * isMorePVP only compare s_BattleType. The single instance from GetInstance exists only for
 * m_BattleHero, the one non-static member.
 */
using System.Collections.Generic;

/// <summary>
/// The game's shared state besides the role data: activity flags, the battle in progress and the
/// tutorial steps done.
/// </summary>
public class SystemGlobal
{
    public class Activity
    {
        public byte m_ucIsSign;
        public byte m_ucBuyFatigueCount;
        public byte m_ucHandGoldCount;
        public byte m_ucGiveKudoCnt;
        public byte m_ucDragonLairCount;
        public byte[] m_ucForever = new byte[8];
    }

    public struct stBattleHero
    {
        public int nHeroId;
    }

    public class BattleAtt
    {
        public BattleBeginWrap m_BattleBeginWrap;
    }

    /// <summary>
    /// Built during type initialization, so GetInstance never returns null.
    /// </summary>
    private static SystemGlobal s_Instance = new SystemGlobal();
    /// <summary>
    /// Null until some code assigns it, while the other state objects here are created up front.
    /// </summary>
    public static Activity m_activity;
    public static bool bHasGetActivityPack;
    public static bool m_CollegeTouchMove;
    public static Dictionary<int, int> s_TutorIDS = new Dictionary<int, int>();
    public static BattleType s_BattleType = BattleType.BaType_NONE;
    public static BattleState s_BattleState = BattleState.BaType_End;
    public static subMorePvpBattleType s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;
    public static BattleAtt m_battleAtt = new BattleAtt();
    public List<stBattleHero> m_BattleHero = new List<stBattleHero>();

    public static SystemGlobal GetInstance()
    {
        return s_Instance;
    }

    public static bool isNormalPVP()
    {
        // Only the main battle type is checked; s_morePvpBattleType plays no part.
        return s_BattleType == BattleType.BaType_PVP;
    }

    public static bool isMorePVP()
    {
        return s_BattleType == BattleType.BaType_MOREPVP;
    }
}
