/*
 * Loads the shipped tables, either through a normal game start or table by table with Init, and
 * gathers every logged error. Only messages that contain "table[" count as table errors. Each test
 * gets a fresh instance, so the constructor resets the engine and starts collecting for that test
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules some tables add to the Readme pattern, checked on the shipped data files: every
// shipped table loads cleanly, string keys, two keys with a by-first-key dictionary, and ';' lists.
public class ConfigTableRuleTests : IDisposable
{
    private readonly List<string> m_Errors = new List<string>();

    public ConfigTableRuleTests()
    {
        StandIn.Reset();
        GameRun.CollectErrors(m_Errors);
    }

    public void Dispose()
    {
        GameRun.Stop();
    }

    private IEnumerable<string> TableErrors
    {
        // A snapshot, so errors logged after a read do not change an earlier result.
        get { return m_Errors.Where(e => e.Contains("table[")).ToArray(); }
    }

    [Fact]
    public void EveryShippedTableLoadsWithoutErrors()
    {
        // The tables load as the game loads them when it starts.
        GameRun.Start(() => GameRun.CollectErrors(m_Errors));
        Assert.Empty(TableErrors);
        Assert.Equal(6, CData_Vip.GetInstance().GetAll().Count);
        Assert.Equal(7, CData_Item.GetInstance().GetValue_ByItemID(1012).m_Type);
        Assert.Equal(5, CData_Hero.GetInstance().GetValue_ByID(12).m_Sort);
        Assert.Equal("frame_2", CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, 2).m_HeadIcon);
        // A missing pair of keys gives an element flagged as an error, not null.
        Assert.True(CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(3, 2).GetError());
    }

    [Fact]
    public void StringKeyedTablesLookUpByKey()
    {
        CData_ParameterConfig.GetInstance().Init();
        CData_AttributeName.GetInstance().Init();
        Assert.Equal("5", CData_ParameterConfig.GetInstance().GetValue_ByIndex("CodeErrorLimit").m_Value);
        Assert.Equal("1;3;5", CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchStartDate").m_Value);
        Assert.True(CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoSuchKey").GetError());
        Assert.Equal("Noble", CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName").m_Name);
        // Keys match case-sensitively: the lowercase name is not found.
        Assert.True(CData_AttributeName.GetInstance().GetValue_ByIndex("codeerrorlimit").GetError());

        // The first three rows are headers. The second "A" keeps its first value 1 and logs a
        // repeat, and the "C" row after it never loads.
        CData_ParameterConfig.GetInstance().LoadData("Index\tValue\r\nC\tC\r\nstring\tstring\r\nA\t1\r\nB\t2\r\nA\t3\r\nC\t4\r\n");
        Assert.Equal("1", CData_ParameterConfig.GetInstance().GetValue_ByIndex("A").m_Value);
        Assert.True(CData_ParameterConfig.GetInstance().GetValue_ByIndex("C").GetError());
        Assert.Contains(TableErrors, e => e.Contains("table[ParameterConfig]ID[A] repeat"));
    }

    [Fact]
    public void TutorialGroupsStepsByGuideAndSplitsLists()
    {
        CData_Tutorial table = CData_Tutorial.GetInstance();
        table.Init();
        Assert.Empty(TableErrors);
        Assert.Equal(3, table.GetValue_ByID(1).Count);
        // The by-id lookup returns the same list object that GetAll holds, and an unknown guide
        // gives an empty list.
        Assert.Same(table.GetAll()[1], table.GetValue_ByID(1));
        Assert.Empty(table.GetValue_ByID(99));

        CData_Tutorial_Element focus = table.GetValue_ByIDAndsubID(1, 1);
        Assert.Equal(1, focus.m_fnshop);
        // Cells holding ';' lists become arrays: an empty cell gives an empty array, and m_skip is
        // parsed as ints.
        Assert.Equal(new[] { "1", "0" }, focus.m_condition);
        Assert.Equal(new[] { "UI_CityMain", "MissionEnter" }, focus.m_args);
        Assert.Empty(focus.m_condition1);
        Assert.Equal(new[] { 0 }, focus.m_skip);
        Assert.Empty(table.GetValue_ByIDAndsubID(1, 2).m_condition);
        Assert.Equal(3, table.GetValue_ByIDAndsubID(1, 3).m_fnshop);
        Assert.True(table.GetValue_ByIDAndsubID(1, 4).GetError());
        Assert.True(table.GetValue_ByIDAndsubID(2, 1).GetError());
    }
}
