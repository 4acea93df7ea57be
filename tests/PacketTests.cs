/*
 * Checks Packet's wire format byte by byte. Written fills a packet and rebuilds a second one from
 * its bytes, so each read starts at the front of exactly what was written. The tests cover
 * little-endian integers, strings and arrays with u16 counts, fixed strings cut at NUL,
 * end-of-stream on short reads, unpacking a turn-card message into SystemData, and writes that
 * grow the buffer.
 */
using System.IO;
using Xunit;

public class PacketTests
{
    /// <summary>
    /// Copying through ToArray gives a packet whose Size is the written length and whose reads
    /// start at position 0.
    /// </summary>
    private static Packet Written(System.Action<Packet> write)
    {
        Packet pack = new Packet();
        write(pack);
        return new Packet(pack.ToArray());
    }

    [Fact]
    public void WireFormatIsLittleEndianWithU16CountsAndNulCutFixedStrings()
    {
        Packet pack = Written(p =>
        {
            p.PutByte(0xAB); p.PutBool(true); p.PutBool(false);
            p.PutShort(-2); p.PutUShort(0x0102); p.PutInt(-5); p.PutUInt(0x01020304); p.PutULong(0x0102030405060708);
            p.PutStringNoZeroEnd("aé");
            p.PutBytes(new byte[] { (byte)'a', 0, (byte)'c', 0 });
            p.PutIntAry1(new[] { -1 }); p.PutFloatAry1(new[] { 1.5f });
        });
        // Traced values: short -2 is FE FF, and "aé" is prefixed 3, 0 because é takes two UTF-8
        // bytes. The int array is a count of 1, 0 followed by FF FF FF FF for -1, and 1.5f is 00
        // 00 C0 3F.
        Assert.Equal(new byte[]
        {
            0xAB, 1, 0, 0xFE, 0xFF, 2, 1, 0xFB, 0xFF, 0xFF, 0xFF, 4, 3, 2, 1, 8, 7, 6, 5, 4, 3, 2, 1,
            3, 0, (byte)'a', 0xC3, 0xA9, (byte)'a', 0, (byte)'c', 0, 1, 0, 0xFF, 0xFF, 0xFF, 0xFF, 1, 0, 0, 0, 0xC0, 0x3F
        }, pack.ToArray());
        Assert.Equal(0xAB, pack.GetByte());
        // Reads do not follow the writer's types: the two bools come back as raw bytes 1, 0, and
        // short -2 comes back as ushort 0xFFFE.
        Assert.Equal(new byte[] { 1, 0 }, pack.GetBytes(new byte[2]));
        Assert.Equal(0xFFFE, pack.GetUShort());
        Assert.Equal(0x0102, pack.GetUShort());
        Assert.Equal(-5, pack.GetInt());
        Assert.Equal(0x01020304u, pack.GetUInt());
        Assert.Equal(0x0102030405060708UL, pack.GetULong());
        Assert.Equal("aé", pack.GetString());
        // GetString(4) consumes all four bytes but stops the text at the first NUL, so the result
        // is "a".
        Assert.Equal("a", pack.GetString(4));
        Assert.Equal(new[] { -1 }, pack.GetIntAry1());
        Assert.Equal(new[] { 1.5f }, pack.GetFloatAry1());
        // Position equal to Size shows every written byte was read.
        Assert.Equal(pack.Size, pack.Position);
    }

    [Fact]
    public void ReadingPastTheEndThrows()
    {
        // Three bytes cannot hold a uint. In the second case the count announces 5 string bytes
        // but only 1 follows.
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
        // Each of the four short-id and int-count pairs lands in its own turn-card slot: slot i
        // gets id 100 + i and count i + 1.
        Assert.IsType<S2CMsgNotifyTurnCard>(PackUtil.Unpack(typeof(S2CMsgNotifyTurnCard), pack));
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(100 + i, UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
            Assert.Equal(i + 1, UnitySystemConf.SystemData.TurnCardItemInfos[i].itemNum);
        }
    }

    [Fact]
    public void WritesPastTheFirstBufferKeepEveryByte()
    {
        // Forty ints make 160 bytes, and all of them read back in order.
        Packet pack = Written(p => { for (int i = 0; i < 40; i++) { p.PutInt(i); } });
        for (int i = 0; i < 40; i++)
        {
            Assert.Equal(i, pack.GetInt());
        }
    }
}
