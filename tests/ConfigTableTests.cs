/*
 * Loads single tables from the shipped text, from hand-written text and from their own serialized
 * bytes, and checks rows, lookups and logged errors. Table builds text with three header rows;
 * Serialized writes a whole table into one packet, once or more. Because the tables are shared
 * singletons, tests clear a table before loading it so that counts reflect only that load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Tables are singletons: these tests reload what they use.
public class ConfigTableTests
{
    private readonly List<string> m_Errors = new List<string>();

    public ConfigTableTests()
    {
        StandIn.Reset();
        // Points the engine at the assets copied next to the test binaries, where the shipped
        // table files are read from.
        StandIn.AssetsPath = Path.Combine(AppContext.BaseDirectory, "assets");
        GameRun.CollectErrors(m_Errors);
    }

    private IEnumerable<string> TableErrors
    {
        get { return m_Errors.Where(e => e.Contains("table[")).ToArray(); }
    }

    /// <summary>
    /// Example: Table(2, "1\t2") gives "C\tC\r\nC\tC\r\nC\tC\r\n1\t2\r\n"; the header cells are
    /// never read as data here.
    /// </summary>
    private static string Table(int columns, params string[] rows)
    {
        string header = string.Join("\t", Enumerable.Repeat("C", columns));
        return string.Join("\r\n", new[] { header, header, header }.Concat(rows)) + "\r\n";
    }

    /// <summary>
    /// Writing the table twice puts every key in the packet twice, which the reload tests use to
    /// trigger repeat errors.
    /// </summary>
    private static byte[] Serialized(CData_VirBase table, int times = 1)
    {
        Packet pack = new Packet();
        for (int i = 0; i < times; i++)
        {
            table.Serialize(ref pack);
        }
        return pack.ToArray();
    }

    [Fact]
    public void ReadmeLoadsShippedFile()
    {
        CData_Readme table = CData_Readme.GetInstance();
        table.Init();
        Assert.Empty(TableErrors);
        Assert.Equal(new[] { 1, 2 }, table.GetAll().Keys.OrderBy(k => k));
        CData_Readme_Element first = table.GetValue_ByID(1);
        Assert.False(first.GetError());
        Assert.Equal(new[] { 0f, 10f }, first.m_CreatePos);
        Assert.Contains("@", first.m_ReadmeTitle);
        Assert.Contains("@", first.m_ReadmeContent);
        Assert.True(table.GetValue_ByID(99).GetError());

        // The bytes hold each row twice. Reloading keeps two rows with their contents and float
        // lists intact, and reports ID 1 as a repeat.
        byte[] bytes = Serialized(table, 2);
        table.GetAll().Clear();
        table.LoadData(bytes);
        Assert.Equal(2, table.GetAll().Count);
        Assert.Equal(first.m_ReadmeContent, table.GetValue_ByID(1).m_ReadmeContent);
        Assert.Equal(new[] { 0f, 10f }, table.GetValue_ByID(1).m_CreatePos);
        Assert.Contains(TableErrors, e => e.Contains("ID[1] repeat"));
    }

    [Fact]
    public void RechargeLoadsShippedFile()
    {
        CData_Recharge table = CData_Recharge.GetInstance();
        table.Init();
        Assert.Empty(TableErrors);
        // Only types 1, 2, 4, 5 and 6 occur in the shipped recharge file.
        Assert.Equal(new[] { 1, 2, 4, 5, 6 }, table.GetAll().Values.Select(e => e.m_Type).Distinct().OrderBy(t => t));
        CData_Recharge_Element card = table.GetValue_ByID(16);
        Assert.Equal(1, card.m_Type);
        Assert.Equal(399, card.m_RMB_EUR);
        Assert.Equal("com.dragon.monthcard.small", card.m_productId);
        Assert.Equal(20, table.GetValue_ByID(41).m_Level);
        Assert.True(table.GetValue_ByID(99).GetError());

        int count = table.GetAll().Count;
        byte[] bytes = Serialized(table, 2);
        table.GetAll().Clear();
        table.LoadData(bytes);
        Assert.Equal(count, table.GetAll().Count);
        Assert.Equal("Today's diamonds from your card.", table.GetValue_ByID(16).m_EmailDoc);
        Assert.Equal(79900, table.GetValue_ByID(17).m_RMB_RBL);
    }

    [Fact]
    public void RechargeConduitLoadsShippedFile()
    {
        CData_RechargeConduit table = CData_RechargeConduit.GetInstance();
        table.Init();
        Assert.Empty(TableErrors);
        // Rows are keyed by id and recharge id, and GetValue_ByID returns every row under the
        // first key.
        Assert.Equal("com.dragon.monthcard.small", table.GetValue_ByIDAndRechargeID(1, 16).m_productId);
        Assert.Equal(2, table.GetValue_ByID(1).Count);
        Assert.True(table.GetValue_ByIDAndRechargeID(1, 99).GetError());
        Assert.True(table.GetValue_ByIDAndRechargeID(99, 1).GetError());
        Assert.Empty(table.GetValue_ByID(99));

        byte[] bytes = Serialized(table, 2);
        table.GetAll().Clear();
        table.LoadData(bytes);
        Assert.Equal("com.dragon.gp.diamond60", table.GetValue_ByIDAndRechargeID(2, 1).m_productId);
        Assert.Equal(2, table.GetValue_ByID(1).Count);
    }

    [Fact]
    public void HurtTestLoadsShippedFile()
    {
        CData_HurtTest table = CData_HurtTest.GetInstance();
        // Cleared first so the count of 3 reflects only this load.
        table.GetAll().Clear();
        table.Init();
        Assert.Empty(TableErrors);
        Assert.Equal(3, table.GetAll().Count);
        Assert.Equal(3000, table.GetValue_ByLV(10).m_MaxHurt);
        Assert.Equal(2, table.GetValue_ByLV(10).m_HeroQuality);
        Assert.True(table.GetValue_ByLV(99).GetError());
    }

    [Fact]
    public void MissingTableLogsAndDoesNotCallBack()
    {
        bool called = false;
        // A missing file is logged under its name, and the callback is never invoked.
        ConfFact.ReqConf("NoSuchTable.unity3d", text => called = true);
        Assert.False(called);
        Assert.Contains(TableErrors, e => e.Contains("NoSuchTable.unity3d"));
    }

    /// <summary>
    /// Each case gives the table name, its column count and the cells after the key, which Load's
    /// callers prefix with a key.
    /// </summary>
    public static IEnumerable<object[]> TextLoaders()
    {
        yield return new object[] { "Readme", 4, "\t0;1\tt\tc" };
        yield return new object[] { "Recharge", 18, "\t1\t1\t1\t2\tn\ti\t0\tf\t1\t1\t0\td\tp\t0\t0\tt\td" };
        yield return new object[] { "RechargeConduit", 3, "\t7\tp" };
        yield return new object[] { "HurtTest", 3, "\t1\t1" };
    }

    // Loads text into an emptied table and returns its row count.
    private static int Load(string table, string text)
    {
        switch (table)
        {
            case "Readme":
                CData_Readme.GetInstance().GetAll().Clear();
                CData_Readme.GetInstance().LoadData(text);
                return CData_Readme.GetInstance().GetAll().Count;
            case "Recharge":
                CData_Recharge.GetInstance().GetAll().Clear();
                CData_Recharge.GetInstance().LoadData(text);
                return CData_Recharge.GetInstance().GetAll().Count;
            case "RechargeConduit":
                CData_RechargeConduit.GetInstance().GetAll().Clear();
                CData_RechargeConduit.GetInstance().LoadData(text);
                // This table holds a list per first key, so rows are summed across the lists.
                return CData_RechargeConduit.GetInstance().GetAll().Values.Sum(d => d.Count);
            default:
                CData_HurtTest.GetInstance().GetAll().Clear();
                CData_HurtTest.GetInstance().LoadData(text);
                return CData_HurtTest.GetInstance().GetAll().Count;
        }
    }

    [Theory]
    [MemberData(nameof(TextLoaders))]
    public void DuplicateKeyStopsAndBadCellIsReported(string table, int columns, string rest)
    {
        // Keys 1, 2, 1, 3: loading stops at the second 1, so 2 rows load and 3 never does.
        Assert.Equal(2, Load(table, Table(columns, "1" + rest, "2" + rest, "1" + rest, "3" + rest)));
        Assert.Contains(TableErrors, e => e.Contains("table[" + table + "]") && e.Contains("[1]") && e.Contains("repeat error"));

        m_Errors.Clear();
        Assert.Equal(1, Load(table, Table(columns, "1" + rest, "x" + rest, "3" + rest)));
        Assert.Contains(TableErrors, e => e.StartsWith("error:table[" + table + "]row[") && e.Contains("line[4]"));
    }

    [Fact]
    public void BadFloatCellIsReported()
    {
        CData_Readme.GetInstance().GetAll().Clear();
        // One bad number in a ';' float list rejects the whole row, and the cell is quoted in the
        // error.
        CData_Readme.GetInstance().LoadData(Table(4, "1\t0;a\tt\tc"));
        Assert.Empty(CData_Readme.GetInstance().GetAll());
        Assert.Contains(TableErrors, e => e.Contains("data[0;a]"));
    }

    [Fact]
    public void RelationShipElementRoundTripsAndMirrorsAttributes()
    {
        CData_RelationShip_Element source = new CData_RelationShip_Element
        {
            m_RelationID = 3, m_RelationLv = 2, m_RelationMaster = 101, m_RelationName = "Brothers", m_RelationInfo = "Fight together",
            m_RelationHero = new[] { 101, 102 }, m_attrtype1 = 1, m_val1 = 50, m_attrtype2 = 2, m_val2 = 60, m_attrtype3 = 3, m_val3 = 70,
        };
        Packet pack = new Packet();
        source.Serialize(ref pack);

        CData_RelationShip_Element copy = new CData_RelationShip_Element();
        copy.UnSerialize(new Packet(pack.ToArray()));
        Assert.Equal("Fight together", copy.m_RelationInfo);
        Assert.Equal(new[] { 101, 102 }, copy.m_RelationHero);
        // Attribute indices 0 to 5 read type and value pairs in order: attrtype1, val1, attrtype2,
        // val2, attrtype3, val3.
        Assert.Equal(new[] { 1, 50, 2, 60, 3, 70 }, Enumerable.Range(0, 6).Select(copy.GetEnumAttr));
        Assert.Equal(70, copy.GetEnumAttr((int)CData_RelationShip_Element.emAttr.EA_val3));

        Packet again = new Packet();
        copy.Serialize(ref again);
        // Identical bytes show that every field read back is written again in the same order.
        Assert.Equal(pack.ToArray(), again.ToArray());
    }
}
