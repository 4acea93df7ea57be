/*
 * Holds the logged-in role's data as static fields of one class: identity and levels, currencies,
 * timers, heroes, achievements, union and PVP details, bag counts and progress lists. Every reader
 * shares the same values for the life of the process, and other code reads them directly; for
 * example, CNewServerActivity reads m_uiOpenServerTime. Collections and most nested info objects
 * are created at type initialization, so they start empty rather than null.
 */
namespace UnitySystemConf
{
    public class SystemData
    {
        public struct ItemShowInfo
        {
            public ushort itemId;
            public int itemNum;
        }

        /// <summary>
        /// Four slots, each starting with itemId 0 and itemNum 0; the valid indexes are 0 to 3.
        /// </summary>
        public static ItemShowInfo[] TurnCardItemInfos = new ItemShowInfo[4];

        public static bool isLogin = false;
        public static short shDialogID = -1;
        public static uint uID;
        /// <summary>
        /// Starts as an empty string, so reading it before login never gives null.
        /// </summary>
        public static string m_strName = string.Empty;
        /// <summary>
        /// Byte fields like this one hold 0 to 255; assigning a larger int needs a cast, which
        /// keeps only the low 8 bits.
        /// </summary>
        public static byte m_ucLevel;
        public static byte m_ucCommandLv;
        public static uint m_uiCommandExp;
        public static byte m_ucVipLv;
        public static byte m_ucVipExp;
        public static uint m_uiGold;
        public static uint m_uiDamond;
        public static byte m_ucFatigue;
        public static byte m_ucHeadID;
        public static byte m_ucFrameID;
        public static byte m_ucRookieStep;
        public static uint m_uiCreateTime;
        /// <summary>
        /// CNewServerActivity.IsInWeek passes this to CalTimeEnd to find when the new-server event
        /// ends, so it must be set before that check runs.
        /// </summary>
        public static uint m_uiOpenServerTime;
        public static int m_iCreateDayNum;
        public static uint m_uiGameStartSeverTime;
        public static uint m_uiTurnCardCDServerTime;

        public class HeroInfo
        {
            public int m_heroID;
            public int m_heroQuality;
            /// <summary>
            /// Four skill slots, all 0 until filled.
            /// </summary>
            public int[] m_heroSkills = new int[4];
            public int m_iAbility;
        }

        public class AchieveInfo
        {
            public uint uiNowNum;
        }

        public struct DarkHunt
        {
            public uint uiEctypeID;
            public byte ucFlag;
        }

        public class UnionInfo
        {
        }

        public class UnionPVPInfo
        {
            public byte m_ucGunID;
            public byte m_ucBattleNum;
            public byte m_ucRewardFlag;
        }

        public class ActShopInfo
        {
            public byte m_ucShopID;
        }

        public class ArmyChatInfo
        {
            public int m_unReadChatMsgNum;
        }

        public class PVPInfo
        {
            public byte ucRestNum;
        }

        public static System.Collections.Generic.Dictionary<int, HeroInfo> m_heroInfos = new System.Collections.Generic.Dictionary<int, HeroInfo>();
        /// <summary>
        /// Filled by NewAchieves during type initialization, before any reader can see it.
        /// </summary>
        public static AchieveInfo[] achievesInfo = NewAchieves();
        public static System.Collections.Generic.List<DarkHunt> m_vecDarkHunt = new System.Collections.Generic.List<DarkHunt>();
        /// <summary>
        /// Null until assigned, unlike the info objects around it, which are created up front.
        /// </summary>
        public static UnionInfo m_UnionInfo;
        public static UnionPVPInfo m_UnionPVPInfo = new UnionPVPInfo();
        public static System.Collections.Generic.List<ActShopInfo> m_ActShopListInfo = new System.Collections.Generic.List<ActShopInfo>();
        public static ArmyChatInfo m_lArmyChatInfo = new ArmyChatInfo();
        public static PVPInfo m_PVPInfo = new PVPInfo();
        public static System.Collections.Generic.Dictionary<int, int> m_BagData = new System.Collections.Generic.Dictionary<int, int>();
        public static System.Collections.Generic.List<ushort> m_vecFunctionIDs = new System.Collections.Generic.List<ushort>();
        public static ushort m_usCashFlag;
        public static uint m_uiGoldFlag;
        public static uint m_uiSMCTime;
        public static uint m_uiBMCTime;
        public static byte m_ucNowOrdinaryMapID;
        public static byte m_ucNowOrdinaryEctypeIndex;
        public static byte m_ucNowEliteMapID;
        public static bool m_bPop7DayAct;
        public static bool m_bHasGetRechargeFirst;
        public static bool m_bHasGetMonthReward;
        public static bool m_bHasBuyGrowFound;
        public static byte m_ucPVPCount;
        public static byte m_ucGetRewardRecord;
        public static int m_GurPVPSelGun;
        public static int m_GurPVPDefGunID;
        public static int m_CurUnionPVPAttGunID;
        public static int m_PVPMoreHeroGunID;
        public static int m_CurVortexGunID;
        public static int m_CurFinalAttGunID;
        public static uint m_uiMedalGold;
        public static uint m_uiEquipMoney1;
        public static uint m_uiEquipMoney2;
        public static uint m_uiCursadeGold;
        public static uint m_uiArenaGold;
        public static int m_iUnionMoney;
        public static int m_iKingMedal;
        public static uint m_HunterMoney;
        public static byte m_ucNowEliteEctypeIndex;
        public static int m_iHolidayMoney1;
        public static int m_iHolidayMoney2;
        public static ushort m_usSkillPoint;
        public static uint m_uiFreeSummonTime;
        public static byte m_ucDayTaskNum;
        public static System.Collections.Generic.Dictionary<int, int> m_dicGunLevel = new System.Collections.Generic.Dictionary<int, int>();
        public static System.Collections.Generic.List<int> m_listStarAward = new System.Collections.Generic.List<int>();
        public static System.Collections.Generic.List<byte> m_listAchieveAward = new System.Collections.Generic.List<byte>();
        public static System.Collections.Generic.List<int> m_listTaskID = new System.Collections.Generic.List<int>();
        public static int m_iBossTowerFloor;
        public static int m_iBossTowerAwardFloor;
        public static System.Collections.Generic.Dictionary<int, int> m_dicSweepCount = new System.Collections.Generic.Dictionary<int, int>();
        public static int m_iBuyResEctypeCount;

        /// <summary>
        /// Makes one AchieveInfo for each value Enum.GetValues returns for EAchieveType, so no slot
        /// is null. An enum value cast to int is a valid index only while its number is below that
        /// count. With three members, the array holds three fresh objects with uiNowNum 0.
        /// </summary>
        private static AchieveInfo[] NewAchieves()
        {
            AchieveInfo[] infos = new AchieveInfo[System.Enum.GetValues(typeof(EAchieveType)).Length];
            for (int i = 0; i < infos.Length; i++)
            {
                infos[i] = new AchieveInfo();
            }
            return infos;
        }
    }
}
