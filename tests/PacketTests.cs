using System.IO;
using Xunit;

public class PacketTests
{
    private static Packet Written(System.Action<Packet> write)
    {
        Packet pack = new Packet();
        write(pack);
        return new Packet(pack.ToArray());
    }

    [Fact]
    public void ByteRoundTrips()
    {
        Packet pack = Written(p => p.PutByte(0xAB));
        Assert.Equal(new byte[] { 0xAB }, pack.ToArray());
        Assert.Equal(0xAB, pack.GetByte());
    }

    [Fact]
    public void BoolIsOneByte()
    {
        Packet pack = Written(p => { p.PutBool(true); p.PutBool(false); });
        Assert.Equal(new byte[] { 1, 0 }, pack.ToArray());
    }

    [Fact]
    public void ShortIsTwoBytesLittleEndian()
    {
        Packet pack = Written(p => p.PutShort(-2));
        Assert.Equal(new byte[] { 0xFE, 0xFF }, pack.ToArray());
        Assert.Equal(0xFFFE, pack.GetUShort());
    }

    [Fact]
    public void IntAndUIntAreFourBytesLittleEndian()
    {
        Packet pack = Written(p => { p.PutInt(-5); p.PutUInt(0x01020304); });
        Assert.Equal(new byte[] { 0xFB, 0xFF, 0xFF, 0xFF, 4, 3, 2, 1 }, pack.ToArray());
        Assert.Equal(-5, pack.GetInt());
        Assert.Equal(0x01020304u, pack.GetUInt());
    }

    [Fact]
    public void UShortAndULongAreLittleEndian()
    {
        Packet pack = Written(p => { p.PutUShort(0xFFFE); p.PutULong(0x0102030405060708); });
        Assert.Equal(new byte[] { 0xFE, 0xFF, 8, 7, 6, 5, 4, 3, 2, 1 }, pack.ToArray());
        Assert.Equal(0xFFFE, pack.GetUShort());
        Assert.Equal(0x0102030405060708UL, pack.GetULong());
    }

    [Fact]
    public void BytesAreRawAndSizedByTheArray()
    {
        Packet pack = Written(p => { p.PutBytes(new byte[] { 1, 2, 3 }); p.PutByte(9); });
        Assert.Equal(new byte[] { 1, 2, 3, 9 }, pack.ToArray());
        Assert.Equal(new byte[] { 1, 2, 3 }, pack.GetBytes(new byte[3]));
        Assert.Equal(9, pack.GetByte());
    }

    [Fact]
    public void StringHasU16ByteCountAndNoTerminator()
    {
        Packet pack = Written(p => p.PutStringNoZeroEnd("aé"));
        Assert.Equal(new byte[] { 3, 0, (byte)'a', 0xC3, 0xA9 }, pack.ToArray());
        Assert.Equal("aé", pack.GetString());
        Assert.Equal(pack.Size, pack.Position);
    }

    [Fact]
    public void FixedStringIsCutAtFirstNulAndSkipsAllItsBytes()
    {
        Packet pack = new Packet(new byte[] { (byte)'a', (byte)'b', 0, (byte)'c', 0, 7 });
        Assert.Equal("ab", pack.GetString(5));
        Assert.Equal(7, pack.GetByte());
    }

    [Fact]
    public void Ary1HasU16CountThenElements()
    {
        Packet pack = Written(p => { p.PutIntAry1(new[] { 1, -1 }); p.PutFloatAry1(new[] { 1.5f }); });
        Assert.Equal(new byte[] { 2, 0, 1, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF, 1, 0, 0, 0, 0xC0, 0x3F }, pack.ToArray());
        Assert.Equal(new[] { 1, -1 }, pack.GetIntAry1());
        Assert.Equal(new[] { 1.5f }, pack.GetFloatAry1());
    }

    [Fact]
    public void ReadingPastTheEndThrows()
    {
        Assert.Throws<EndOfStreamException>(() => new Packet(new byte[3]).GetUInt());
        Assert.Throws<EndOfStreamException>(() => new Packet(new byte[] { 5, 0, 1 }).GetString());
    }

    [Fact]
    public void NotifyTurnCardFillsFourSeparateSlots()
    {
        Packet pack = Written(p =>
        {
            for (int i = 0; i < 4; i++)
            {
                p.PutShort((short)(100 + i));
                p.PutInt(i + 1);
            }
        });
        Assert.IsType<S2CMsgNotifyTurnCard>(PackUtil.Unpack(typeof(S2CMsgNotifyTurnCard), pack));
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(100 + i, UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
            Assert.Equal(i + 1, UnitySystemConf.SystemData.TurnCardItemInfos[i].itemNum);
        }
    }

    [Fact]
    public void NotifyChestItemReadsByteCountThenItems()
    {
        Packet pack = new Packet(new byte[] { 2, 5, 0, 0, 0, 3, 0, 0, 0, 6, 0, 0, 0, 1, 0, 0, 0 });
        CCSMsgNotifyChestItem msg = (CCSMsgNotifyChestItem)PackUtil.Unpack(typeof(CCSMsgNotifyChestItem), pack);
        Assert.Equal(2, msg.m_vecItem.Count);
        Assert.Equal(new uint[] { 5, 3, 6, 1 }, new[] { msg.m_vecItem[0].uiItemID, msg.m_vecItem[0].uiItemNum, msg.m_vecItem[1].uiItemID, msg.m_vecItem[1].uiItemNum });
        Assert.Equal(pack.Size, pack.Position);
    }

    [Fact]
    public void WritesPastTheFirstBufferKeepEveryByte()
    {
        Packet pack = Written(p => { for (int i = 0; i < 40; i++) { p.PutInt(i); } });
        for (int i = 0; i < 40; i++)
        {
            Assert.Equal(i, pack.GetInt());
        }
    }
}
