/*
 * Checks game-data rules against the shipped tables. Each test sets the static SystemData fields a
 * rule reads and then asks StaticMethod, GunSkillData, FunctionOpenLvl or WorldMap for the result:
 * red points, item and money counts, gun upgrade codes, function locks and stage unlocks. The
 * services share static state, so every test depends on the constructor's reset and table loading
 * rather than on what another test left behind.
 */
using System;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The game data services' rules on the shipped tables that the city tests do not reach: red
// points, gun states, function levels and world-map unlock.
public class GameDataTests
{
    public GameDataTests()
    {
        StandIn.Reset();
        StandIn.AssetsPath = System.IO.Path.Combine(AppContext.BaseDirectory, "assets");
        CData_ParameterConfig.GetInstance().Init();
        CData_AttributeName.GetInstance().Init();
        CData_BuyPrice.GetInstance().Init();
        CData_Skill.GetInstance().Init();
        CData_Gunskill.GetInstance().Init();
        CData_EctypeCfg.GetInstance().Init();
        CData_EctypeStoryCfg.GetInstance().Init();
        // These collections are static and outlive a test. Clearing them gives each test no
        // heroes, an empty bag and no gun levels.
        SystemData.m_heroInfos.Clear();
        SystemData.m_BagData.Clear();
        SystemData.m_dicGunLevel.Clear();
    }

    /// <summary>
    /// Stores a hero under its id, replacing any hero already there. Its ability is id * 100 and
    /// its first skill level is skillLv, so Hero(3, 5) has ability 300.
    /// </summary>
    private static SystemData.HeroInfo Hero(int id, int skillLv)
    {
        SystemData.HeroInfo hero = new SystemData.HeroInfo { m_heroID = id, m_iAbility = id * 100 };
        hero.m_heroSkills[0] = skillLv;
        SystemData.m_heroInfos[id] = hero;
        return hero;
    }

    [Fact]
    public void HeroRedPointsNeedSkillPointsAndASkillBelowPlayerLevel()
    {
        SystemData.m_ucLevel = 5;
        Hero(2, 3);
        Hero(3, 5);
        Assert.Equal(2, Data_HeroProperty.MainHeroID);
        // The 500 is the two heroes' abilities summed: 2 * 100 + 3 * 100.
        Assert.Equal(500, Data_HeroProperty.GetData().TotalAbility());
        SystemData.m_usSkillPoint = 0;
        // No skill points means no main-hero red point, and one point turns it on.
        Assert.False(StaticMethod.BeRedMainHero());
        SystemData.m_usSkillPoint = 1;
        Assert.True(StaticMethod.BeRedMainHero());
        // The list stays unmarked while hero 3's skill equals the player level of 5. It turns red
        // once that skill is set to 4, below the level.
        Assert.False(StaticMethod.BeRedHeroList());
        SystemData.m_heroInfos[3].m_heroSkills[0] = 4;
        Assert.True(StaticMethod.BeRedHeroList());
    }

    [Fact]
    public void TimeRedPointsFollowServerTime()
    {
        // 2024-01-01 10:30 at UTC+8.
        SystemData.m_uiGameStartSeverTime = (uint)new DateTimeOffset(2024, 1, 1, 2, 30, 0, TimeSpan.Zero).ToUnixTimeSeconds();
        // Server time is derived from the game start time set above, so the free summon time can
        // be placed relative to it. Sixty seconds ahead gives no red point; equal to now gives
        // one.
        uint now = CTools.Instance().GetSeverTime();
        SystemData.m_uiFreeSummonTime = now + 60;
        Assert.False(StaticMethod.BeRedSummon());
        SystemData.m_uiFreeSummonTime = now;
        Assert.True(StaticMethod.BeRedSummon());
    }

    [Fact]
    public void BagAndMoneyCounts()
    {
        // With true the count adds to the stack, so 2 then 3 make 5. The call with false leaves
        // the count at 1 instead.
        BagMgr.GetInstance().AddItem(new AwardItemInfo { uiItemID = 3001, uiItemNum = 2 }, true);
        BagMgr.GetInstance().AddItem(new AwardItemInfo { uiItemID = 3001, uiItemNum = 3 }, true);
        Assert.Equal(5, StaticMethod.GetItemNumInBag(3001));
        BagMgr.GetInstance().AddItem(new AwardItemInfo { uiItemID = 3001, uiItemNum = 1 }, false);
        Assert.Equal(1, StaticMethod.GetItemNumInBag(3001));
        SystemData.m_uiGold = 77;
        // Id 51 reads the gold field. An item id such as 3001 gives 0 here, even though the bag
        // holds it.
        Assert.Equal(77, StaticMethod.GetMoneyNumById(51));
        Assert.Equal(0, StaticMethod.GetMoneyNumById(3001));
    }

    [Fact]
    public void GunStatesAndFunctionLevels()
    {
        SystemData.m_dicGunLevel[1] = 5;
        SystemData.m_dicGunLevel[2] = 20;
        SystemData.m_uiGold = 50;
        // The codes traced here: gun 3 has no level entry and gives 1, gun 1 at level 5 with 50
        // gold gives 3, and gun 2 at level 20 gives 2. Gun 1 gives 0 once gold reaches 100.
        Assert.Equal(1, GunSkillData.GetInstance().IsGunCanUp(3));
        Assert.Equal(3, GunSkillData.GetInstance().IsGunCanUp(1));
        Assert.Equal(2, GunSkillData.GetInstance().IsGunCanUp(2));
        SystemData.m_uiGold = 100;
        Assert.Equal(0, GunSkillData.GetInstance().IsGunCanUp(1));
        Assert.Equal("Flame Shot", GunSkillData.GetInstance().GetGunNameByID(1));
        Assert.Equal("Damage +15%", GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv(1, 3));

        // At level 29 PvP is open but the army group is not; level 30 opens it.
        SystemData.m_ucLevel = 29;
        Assert.False(FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup, false));
        Assert.True(FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_PVP, false));
        SystemData.m_ucLevel = 30;
        Assert.True(FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup, false));
    }

    [Fact]
    public void WorldMapUnlocksUpToTheCurrentStageAndShowsTheFurthest()
    {
        // The map reads the current ordinary map id and stage index from SystemData on every call.
        // That is why changing those fields between asserts changes the results without a new map.
        WorldMap map = new WorldMap();
        SystemData.m_ucNowOrdinaryMapID = 1;
        SystemData.m_ucNowOrdinaryEctypeIndex = 0;
        Assert.False(map.GetEctypeBeUnlock(101));
        // With index 0, stage 101 is still locked yet is the pass shown for map 1.
        Assert.Equal(101, map.GetShowPass(1, (int)PassTypeEnmu.General).m_EctypeID);
        // Index 2 unlocks 102 but not 103, nor 201 on map 2. Moving the current map to 2 then
        // unlocks 103 as well.
        SystemData.m_ucNowOrdinaryEctypeIndex = 2;
        Assert.True(map.GetEctypeBeUnlock(102));
        Assert.False(map.GetEctypeBeUnlock(103));
        Assert.False(map.GetEctypeBeUnlock(201));
        Assert.Equal(102, map.GetShowPass(1, (int)PassTypeEnmu.General).m_EctypeID);
        SystemData.m_ucNowOrdinaryMapID = 2;
        Assert.True(map.GetEctypeBeUnlock(103));
        // Map 1 has no Elite pass to show. The call returns an element whose GetError is true, not
        // null.
        Assert.True(map.GetShowPass(1, (int)PassTypeEnmu.Elite).GetError());
    }
}
