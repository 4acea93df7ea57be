/*
 * Pins the CTools time, flag, act, shop, money and back-key rules against a running game or a bare
 * instance. Most tests move the server clock with SetServerTime instead of running frames, so a
 * given wall-clock time in zone 8 can be checked directly. Device-zone tests change TZ and restore
 * it in finally, because the zone is process-wide. Dispose stops the game after every test.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using SystemData = UnitySystemConf.SystemData;

// The CTools rules the city and the other screens rest on: server clock in the configured zone
// (UTC+8), game days from the reset hour, countdown texts, flags, holiday and act-shop windows,
// money, and the back key.
public class CToolsTests : IDisposable
{
    private static readonly DateTime s_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public void Dispose()
    {
        GameRun.Stop();
    }

    /// <summary>
    /// Whole seconds since the Unix epoch; the cast drops any fraction.
    /// </summary>
    private static uint Unix(DateTime t)
    {
        return (uint)(t.ToUniversalTime() - s_Epoch).TotalSeconds;
    }

    // Seconds of a wall-clock time in UTC+8.
    private static uint UnixE8(int y, int mo, int d, int h, int mi = 0, int s = 0)
    {
        // Example: 2024-03-10 13:00 in UTC+8 is 05:00 UTC, so the UTC seconds of 13:00 are reduced
        // by 28800.
        return Unix(new DateTime(y, mo, d, h, mi, s, DateTimeKind.Utc)) - 8 * 3600;
    }

    // Sets the server clock as the hello reply does, without running frames.
    private static void SetServerTime(uint t)
    {
        // Stores t minus the whole seconds already run, so a clock that adds the elapsed time back
        // reads t now.
        SystemData.m_uiGameStartSeverTime = t - (uint)Time.realtimeSinceStartup;
    }

    // A device in another time zone (TimeZone.CurrentTimeZone keeps its own cache).
    private static void SetDeviceZone(string tz)
    {
        // On Unix-like systems the local zone is resolved from TZ, and ClearCachedData makes
        // TimeZoneInfo.Local resolve it again.
        Environment.SetEnvironmentVariable("TZ", tz);
        TimeZoneInfo.ClearCachedData();
        // Reached by reflection because the method is not public; if GetMethod finds nothing,
        // Invoke on null throws.
        typeof(TimeZone).GetMethod("ResetTimeZone", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
    }

    [Fact]
    public void ServerClockRunsFromHelloInZone8()
    {
        GameRun.StartInCity("clock");
        CTools tools = CTools.Instance();
        uint t0 = tools.GetSeverTime();
        // Allows the clock to trail the real time by up to 3 seconds and lead it by 1.
        Assert.InRange(t0, Unix(DateTime.UtcNow) - 3, Unix(DateTime.UtcNow) + 1);
        StandIn.Run(5f);
        // Five simulated seconds read as 4 or 5, because both readings are whole seconds.
        Assert.InRange(tools.GetSeverTime() - t0, 4u, 5u);

        // Zone 8 time is the server seconds as UTC plus 8 hours; all three conversions must match
        // it.
        DateTime e8 = s_Epoch.AddSeconds(tools.GetSeverTime()).AddHours(8);
        Assert.Equal(e8, tools.GetServerTm());
        Assert.Equal(e8, tools.TransTimeToE8((int)tools.GetSeverTime()));
        Assert.Equal(e8, tools.GetTimeEx(tools.GetSeverTime()));
        // Created just now: the city's first-day check.
        Assert.Equal(0, tools.GetDayInterval(SystemData.m_uiCreateTime, tools.GetSeverTime()));
    }

    [Fact]
    public void ZoneComesFromTimeZoneParameterNotDevice()
    {
        GameRun.Start();
        // The offset comes from the shared ParameterConfig row "TimeZone". The test edits its
        // m_Value in place and puts back "8" in finally, so later tests see the shipped value.
        CData_ParameterConfig_Element zone = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TimeZone");
        string tz = Environment.GetEnvironmentVariable("TZ");
        try
        {
            SetDeviceZone("Asia/Kolkata");
            // With the device at UTC+5:30, 13:00 in zone 8 still reads 13:00, so the device zone
            // plays no part.
            Assert.Equal(new DateTime(2024, 3, 10, 13, 0, 0), CTools.Instance().TransTimeToE8((int)UnixE8(2024, 3, 10, 13)));
            zone.m_Value = "0";
            // With zone "0" the same instant reads 05:00, 13 minus 8 hours.
            Assert.Equal(new DateTime(2024, 3, 10, 5, 0, 0), CTools.Instance().TransTimeToE8((int)UnixE8(2024, 3, 10, 13)));
            Assert.Equal(new DateTime(2024, 3, 10, 5, 0, 0), CTools.Instance().GetTimeEx(UnixE8(2024, 3, 10, 13)));
            zone.m_Value = "x";
            // A value that does not parse gives the same result as zone 8.
            Assert.Equal(new DateTime(2024, 3, 10, 13, 0, 0), CTools.Instance().TransTimeToE8((int)UnixE8(2024, 3, 10, 13)));
        }
        finally
        {
            zone.m_Value = "8";
            SetDeviceZone(tz);
        }
    }

    [Fact]
    public void GameDayTurnsAtResetHourInZone8()
    {
        GameRun.Start();
        CTools tools = CTools.Instance();
        // The game day turns at 05:00 in zone 8.
        Assert.Equal(5, tools.GetResetHour());
        uint reset = UnixE8(2024, 3, 10, 5);
        // One second before the reset and the reset itself fall in different game days: interval
        // 1.
        Assert.Equal(1, tools.GetDayInterval(reset - 1, reset));
        // From the reset to 86399 seconds later is the same game day: interval 0.
        Assert.Equal(0, tools.GetDayInterval(reset, reset + 86399));
        // From the day before, two resets are crossed: interval 2.
        Assert.Equal(2, tools.GetDayInterval(reset - 1, reset + 86400));
        // A reversed pair gives 0, not a negative count.
        Assert.Equal(0, tools.GetDayInterval(reset + 86400, reset));

        // The opening day is day 1.
        SystemData.m_uiOpenServerTime = reset - 1;
        SetServerTime(reset - 1);
        // The opening day counts as 1, and crossing the reset one second later makes it day 2.
        Assert.Equal(1, tools.GetOpenServerDayNums());
        SetServerTime(reset);
        Assert.Equal(2, tools.GetOpenServerDayNums());
    }

    [Fact]
    public void CountdownTextsPadAndStopAtEnd()
    {
        GameRun.Start();
        CTools tools = CTools.Instance();
        // A remaining time is passed as a negative span; a positive span means the time is already
        // over.
        TimeSpan left = -new TimeSpan(1, 2, 3, 4);
        // Days read "D d", and hours, minutes and seconds are padded to two digits.
        Assert.Equal("1 d 02:03:04", tools.GetCountDownTextEx(left));
        Assert.Equal("1 d 02:03:04", tools.GetTimeText(left));
        // With false the day part is dropped, not folded into the hours.
        Assert.Equal("02:03:04", tools.GetTimeText(left, false));
        Assert.Equal("10:20:30", tools.GetCountDownTextEx(-new TimeSpan(10, 20, 30)));
        // Once the end has passed, the Ex text is "0" and GetTimeText is empty.
        Assert.Equal("0", tools.GetCountDownTextEx(TimeSpan.FromSeconds(5)));
        Assert.Equal(string.Empty, tools.GetTimeText(TimeSpan.FromSeconds(5)));

        // Table dates as yyyyMMddHH, and end times in server seconds.
        Assert.Equal(new DateTime(2015, 2, 1, 5, 0, 0), tools.GetTime(2015020105));
        // From 03:58:59 to 05:00:00 in zone 8 is 1 h 1 min 1 s, whether the end is a table date or
        // server seconds.
        SetServerTime(UnixE8(2015, 2, 1, 3, 58, 59));
        Assert.Equal("01:01:01", tools.GetCountDownText(2015020105));
        Assert.Equal("01:01:01", tools.GetCalTimeText(UnixE8(2015, 2, 1, 5), false));
    }

    [Fact]
    public void FlagsSetAndReadTheirOwnBit()
    {
        // The flag helpers need no running game, so a plain instance is enough.
        CTools tools = new CTools();
        byte[] bytes = new byte[3];
        tools.SetFlagStateForByteArray(bytes, 0);
        tools.SetFlagStateForByteArray(bytes, 13);
        tools.SetFlagStateForByteArray(bytes, 23);
        // Bit n sits in byte n/8 at bit n%8, lowest first: 0 gives byte 0 = 0x01, 13 gives byte 1
        // = 0x20, 23 gives byte 2 = 0x80.
        Assert.Equal(new byte[] { 0x01, 0x20, 0x80 }, bytes);
        Assert.True(tools.GetFlagStateForByteArray(bytes, 13));
        Assert.False(tools.GetFlagStateForByteArray(bytes, 12));
        Assert.False(tools.GetFlagStateForByteArray(bytes, 5));

        // The ushort setter returns the new value instead of changing an argument: 1 with bit 15
        // is 0x8001.
        Assert.Equal((ushort)0x8001, tools.SetFlagStateForUShort(1, 15));
        Assert.True(tools.GetFlagStateForUShort(0x4000, 14));
        Assert.False(tools.GetFlagStateForUShort(0x4000, 13));
        Assert.True(tools.GetFlagStateForUShort(0x8000, 15));

        Assert.Equal(0x80000001u, tools.SetBitFlag(1, 31));
        Assert.True(tools.GetBitFlag(0x80000000u, 31));
        Assert.False(tools.GetBitFlag(0x80000000u, 30));
        // Bits count from 0 in both uint setters: 1 with bit 4 set is 0x11.
        Assert.Equal(0x11u, tools.SetBitFlag_UInt32(1, 4));
        Assert.True(tools.GetBitFlag_UInt32(0x11u, 4));
    }

    [Fact]
    public void SpecialActsOpenFromStartTillEndAtFive()
    {
        GameRun.Start();
        CTools tools = CTools.Instance();
        SetServerTime(UnixE8(2024, 6, 1, 12));
        // At noon on 2024-06-01, acts 0 and 6 count as open and acts 7 and 3 do not.
        Assert.True(tools.IsSpecialAct(0));
        Assert.True(tools.IsSpecialAct(6));
        Assert.False(tools.IsSpecialAct(7));
        Assert.False(tools.IsSpecialAct(3));

        // Act 1 opens exactly at 05:00 in zone 8; one second earlier it is shut.
        SetServerTime(UnixE8(2015, 1, 1, 4, 59, 59));
        Assert.False(tools.IsSpecialAct(1));
        SetServerTime(UnixE8(2015, 1, 1, 5));
        Assert.True(tools.IsSpecialAct(1));
        // Act 7's end at 05:00 on 2015-02-01 is inclusive: it closes one second later.
        SetServerTime(UnixE8(2015, 2, 1, 5));
        Assert.True(tools.IsSpecialAct(7));
        SetServerTime(UnixE8(2015, 2, 1, 5, 0, 1));
        Assert.False(tools.IsSpecialAct(7));
    }

    [Fact]
    public void ActShopWindowsFromTheTable()
    {
        GameRun.Start();
        CTools tools = CTools.Instance();
        // Fixed windows are returned as zone 8 times at the reset hour.
        Assert.Equal(new DateTime(2015, 1, 1, 5, 0, 0), tools.GetTimeForActShop_Start(4));
        Assert.Equal(new DateTime(2099, 12, 31, 5, 0, 0), tools.GetTimeForActShop_End(4));
        // 1970-01-01 is returned for shop 3 at this clock and for shop 9.
        Assert.Equal(new DateTime(1970, 1, 1), tools.GetTimeForActShop_Start(3));
        Assert.Equal(new DateTime(1970, 1, 1), tools.GetTimeForActShop_End(9));
        SetServerTime(UnixE8(2024, 6, 1, 12));
        Assert.True(tools.IsActShopOpen(4));
        Assert.False(tools.IsActShopOpen(5));

        // Shop 3 opens on Mondays for 3 days: it ends on Thursday at the reset hour, in zone 8.
        DateTime thursdayEnd = new DateTime(2024, 1, 4, 5, 0, 0);
        // 2024-01-03 is a Wednesday, inside the window that opened on Monday, so it ends on
        // Thursday at 05:00.
        SetServerTime(UnixE8(2024, 1, 3, 10));
        Assert.Equal(thursdayEnd, tools.GetTimeForActShop_End(3));
        Assert.True(tools.IsActShopOpen(3));
        // Thursday 03:00 is before the reset and still inside the same window.
        SetServerTime(UnixE8(2024, 1, 4, 3));
        Assert.Equal(thursdayEnd, tools.GetTimeForActShop_End(3));
        // On Friday the end still names that Thursday, and the shop reads closed.
        SetServerTime(UnixE8(2024, 1, 5, 10));
        Assert.Equal(thursdayEnd, tools.GetTimeForActShop_End(3));
        Assert.False(tools.IsActShopOpen(3));

        // Monday 06:00 in zone 8 is still Sunday on a device at UTC-5: the shop is open all the same.
        string tz = Environment.GetEnvironmentVariable("TZ");
        try
        {
            SetDeviceZone("America/Bogota");
            SetServerTime(UnixE8(2024, 1, 8, 6));
            // The end is Thursday 2024-01-11, counted from the zone 8 Monday, not from the
            // device's Sunday.
            Assert.Equal(new DateTime(2024, 1, 11, 5, 0, 0), tools.GetTimeForActShop_End(3));
            Assert.True(tools.IsActShopOpen(3));
        }
        finally
        {
            SetDeviceZone(tz);
        }
    }

    [Fact]
    public void MoneyItemsCountFromRoleAndBag()
    {
        GameRun.Start();
        CTools tools = CTools.Instance();
        // Item ids 51 and 50 map to the two currencies; 3001 is an ordinary item.
        Assert.Equal(MoneyID.Money_ID_Gold, tools.GetGetMoney(51));
        Assert.Equal(MoneyID.Money_ID_Diamond, tools.GetGetMoney(50));
        Assert.Equal(MoneyID.Money_ID_None, tools.GetGetMoney(3001));

        SystemData.m_uiGold = 100;
        SystemData.m_BagData[3001] = 2;
        // A currency id is checked against the role's money field and any other id against its bag
        // count; an id in neither is never enough, even for 0.
        Assert.True(tools.IsEnoughItemOrMoney(51, 100));
        Assert.False(tools.IsEnoughItemOrMoney(51, 101));
        Assert.True(tools.IsEnoughItemOrMoney(3001, 2));
        Assert.False(tools.IsEnoughItemOrMoney(3001, 3));
        Assert.False(tools.IsEnoughItemOrMoney(9999, 0));

        // Buy price rows: from;to;price.
        Assert.Equal(10, tools.GetMoneyByTypeAndBuyCount(1, 5));
        Assert.Equal(20, tools.GetMoneyByTypeAndBuyCount(1, 6));
        // A count past every price row costs 0.
        Assert.Equal(0, tools.GetMoneyByTypeAndBuyCount(1, 100));
    }

    [Fact]
    public void BackKeyAsksToLeaveCityOrClosesTopFrame()
    {
        GameRun.StartInCity("back");
        // Not while the guide's focus is shown (a new role starts the guide).
        StandIn.Input("key escape");
        StandIn.Frame();
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_SYSTEMTIP));
        // Closing the focus frame lets the later escape presses act.
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);

        // A frame kept in the history is closed through its close button.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
        StandIn.Input("key escape");
        StandIn.Frame();
        // One escape closes only the top frame and raises no leave prompt.
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_RECHARGEVIP));
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_SYSTEMTIP));

        // Then only the city is left: leaving the game is asked.
        StandIn.Input("key escape");
        StandIn.Frame();
        Assert.Contains("Leave the game?\nYour progress is saved.", StandIn.Show());
        // Confirming quits: the host stops.
        Assert.False(StandIn.Input("click UIRoot/UI_SystemTip/Button_Confirm"));
    }
}
