/*
 * Reads and writes a little-endian binary message in one growable byte buffer, with a single
 * position shared by reads and writes. Reads go through Take, which checks bounds and throws
 * EndOfStreamException past the end. Writes go through Grow, which enlarges the buffer and raises
 * the size. Strings and arrays carry a u16 count before their data, so a reader's Get calls must
 * match the writer's Put calls in order and type.
 */
using System;
using System.IO;
using System.Text;

public class Packet
{
    /// <summary>
    /// Holds at least m_Size bytes, and while writing it may have spare room past the size.
    /// </summary>
    private byte[] m_Buffer;
    /// <summary>
    /// Number of valid bytes: the array's length for a received packet, or the furthest byte
    /// written otherwise.
    /// </summary>
    private int m_Size;
    /// <summary>
    /// One cursor for both reads and writes, starting at zero.
    /// </summary>
    private int m_Position;

    public Packet()
    {
        m_Buffer = new byte[64];
    }

    public Packet(byte[] bytes)
    {
        // The array is used as it is, without a copy, and reading starts at its first byte.
        m_Buffer = bytes;
        m_Size = bytes.Length;
    }

    public int Position
    {
        get { return m_Position; }
    }

    public int Size
    {
        get { return m_Size; }
    }

    public byte[] ToArray()
    {
        // Only the first m_Size bytes are copied, so spare capacity is left out.
        byte[] bytes = new byte[m_Size];
        Array.Copy(m_Buffer, bytes, m_Size);
        return bytes;
    }

    public byte GetByte()
    {
        return m_Buffer[Take(1)];
    }

    public ushort GetUShort()
    {
        int at = Take(2);
        // Little-endian: bytes 0x34 then 0x12 give 0x1234.
        return (ushort)(m_Buffer[at] | m_Buffer[at + 1] << 8);
    }

    public ulong GetULong()
    {
        int at = Take(8);
        // The low four bytes come first, then the high four, shifted up 32 bits.
        return ReadUInt(at) | (ulong)ReadUInt(at + 4) << 32;
    }

    public int GetInt()
    {
        return (int)ReadUInt(Take(4));
    }

    public uint GetUInt()
    {
        return ReadUInt(Take(4));
    }

    public byte[] GetBytes(byte[] buf)
    {
        // Reads exactly buf.Length bytes into buf; a null buf reads nothing and returns null.
        if (buf != null)
        {
            Array.Copy(m_Buffer, Take(buf.Length), buf, 0, buf.Length);
        }
        return buf;
    }

    public string GetString()
    {
        // A u16 byte count precedes the UTF-8 bytes: 03 00 'a' 'b' 'c' gives "abc" and moves the
        // position five bytes.
        int count = GetUShort();
        return Encoding.UTF8.GetString(m_Buffer, Take(count), count);
    }

    public string GetString(int length)
    {
        int start = Take(length);
        // The text is cut at the first zero byte, but the full length is always consumed: length 8
        // holding "ab" and six zeros gives "ab" and moves eight.
        int end = Array.IndexOf(m_Buffer, (byte)0, start, length);
        return Encoding.UTF8.GetString(m_Buffer, start, (end < 0 ? start + length : end) - start);
    }

    public float[] GetFloatAry1()
    {
        float[] values = new float[GetUShort()];
        for (int i = 0; i < values.Length; i++)
        {
            // Each float is four bytes read as a little-endian uint whose bits are reinterpreted
            // as a float.
            values[i] = BitConverter.ToSingle(BitConverter.GetBytes(ReadUInt(Take(4))), 0);
        }
        return values;
    }

    public int[] GetIntAry1()
    {
        int[] values = new int[GetUShort()];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = GetInt();
        }
        return values;
    }

    public void PutByte(byte value)
    {
        int at = Grow(1);
        m_Buffer[at] = value;
    }

    public void PutBool(bool value)
    {
        // true is written as 1, false as 0.
        PutByte(value ? (byte)1 : (byte)0);
    }

    public void PutShort(short value)
    {
        PutUShort((ushort)value);
    }

    public void PutUShort(ushort value)
    {
        int at = Grow(2);
        m_Buffer[at] = (byte)value;
        m_Buffer[at + 1] = (byte)(value >> 8);
    }

    public void PutULong(ulong value)
    {
        int at = Grow(8);
        WriteUInt(at, (uint)value);
        WriteUInt(at + 4, (uint)(value >> 32));
    }

    public void PutInt(int value)
    {
        PutUInt((uint)value);
    }

    public void PutUInt(uint value)
    {
        WriteUInt(Grow(4), value);
    }

    public void PutBytes(byte[] bytes)
    {
        if (bytes != null)
        {
            int at = Grow(bytes.Length);
            Array.Copy(bytes, 0, m_Buffer, at, bytes.Length);
        }
    }

    public void PutStringNoZeroEnd(string value)
    {
        // Null is written as an empty string, that is, a zero count with no bytes after it.
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
        PutCount(bytes.Length);
        PutBytes(bytes);
    }

    public void PutFloatAry1(float[] values)
    {
        // A null array is written as a zero count.
        int count = values == null ? 0 : values.Length;
        PutCount(count);
        for (int i = 0; i < count; i++)
        {
            WriteUInt(Grow(4), BitConverter.ToUInt32(BitConverter.GetBytes(values[i]), 0));
        }
    }

    public void PutIntAry1(int[] values)
    {
        int count = values == null ? 0 : values.Length;
        PutCount(count);
        for (int i = 0; i < count; i++)
        {
            PutInt(values[i]);
        }
    }

    private void PutCount(int count)
    {
        // Counts are u16, so more than 65535 elements throws before anything is written.
        if (count > ushort.MaxValue)
        {
            throw new ArgumentException("more than " + ushort.MaxValue + " elements for a u16 count");
        }
        PutUShort((ushort)count);
    }

    private int Take(int count)
    {
        // Rejects a negative count or one that runs past m_Size; the position does not move when
        // it throws.
        if (count < 0 || count > m_Size - m_Position)
        {
            throw new EndOfStreamException("read of " + count + " bytes at " + m_Position + " past the packet end " + m_Size);
        }
        // Returns where the read starts and moves the position past it.
        int start = m_Position;
        m_Position += count;
        return start;
    }

    private uint ReadUInt(int at)
    {
        return (uint)(m_Buffer[at] | m_Buffer[at + 1] << 8 | m_Buffer[at + 2] << 16 | m_Buffer[at + 3] << 24);
    }

    private void WriteUInt(int at, uint value)
    {
        m_Buffer[at] = (byte)value;
        m_Buffer[at + 1] = (byte)(value >> 8);
        m_Buffer[at + 2] = (byte)(value >> 16);
        m_Buffer[at + 3] = (byte)(value >> 24);
    }

    private int Grow(int count)
    {
        int end = m_Position + count;
        if (end > m_Buffer.Length)
        {
            // The buffer grows to the larger of the needed end and double its length: a 64-byte
            // buffer at position 62 writing 8 bytes grows to 128.
            Array.Resize(ref m_Buffer, Math.Max(end, m_Buffer.Length * 2));
        }
        int start = m_Position;
        m_Position = end;
        // The size keeps the furthest byte written.
        m_Size = Math.Max(m_Size, end);
        return start;
    }
}
