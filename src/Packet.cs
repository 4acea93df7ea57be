using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

public class Packet
{
    private byte[] m_Buffer;
    private int m_Size;
    private int m_Position;

    public Packet()
    {
        m_Buffer = new byte[64];
    }

    public Packet(byte[] bytes)
    {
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
        return BinaryPrimitives.ReadUInt16LittleEndian(m_Buffer.AsSpan(Take(2)));
    }

    public ulong GetULong()
    {
        return BinaryPrimitives.ReadUInt64LittleEndian(m_Buffer.AsSpan(Take(8)));
    }

    public int GetInt()
    {
        return BinaryPrimitives.ReadInt32LittleEndian(m_Buffer.AsSpan(Take(4)));
    }

    public uint GetUInt()
    {
        return BinaryPrimitives.ReadUInt32LittleEndian(m_Buffer.AsSpan(Take(4)));
    }

    public byte[] GetBytes(byte[] buf)
    {
        if (buf != null)
        {
            Array.Copy(m_Buffer, Take(buf.Length), buf, 0, buf.Length);
        }
        return buf;
    }

    public string GetString()
    {
        int count = GetUShort();
        return Encoding.UTF8.GetString(m_Buffer, Take(count), count);
    }

    public string GetString(int length)
    {
        int start = Take(length);
        int end = Array.IndexOf(m_Buffer, (byte)0, start, length);
        return Encoding.UTF8.GetString(m_Buffer, start, (end < 0 ? start + length : end) - start);
    }

    public float[] GetFloatAry1()
    {
        float[] values = new float[GetUShort()];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = BinaryPrimitives.ReadSingleLittleEndian(m_Buffer.AsSpan(Take(4)));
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
        Room(1)[0] = value;
    }

    public void PutBool(bool value)
    {
        PutByte(value ? (byte)1 : (byte)0);
    }

    public void PutShort(short value)
    {
        BinaryPrimitives.WriteInt16LittleEndian(Room(2), value);
    }

    public void PutUShort(ushort value)
    {
        BinaryPrimitives.WriteUInt16LittleEndian(Room(2), value);
    }

    public void PutULong(ulong value)
    {
        BinaryPrimitives.WriteUInt64LittleEndian(Room(8), value);
    }

    public void PutInt(int value)
    {
        BinaryPrimitives.WriteInt32LittleEndian(Room(4), value);
    }

    public void PutUInt(uint value)
    {
        BinaryPrimitives.WriteUInt32LittleEndian(Room(4), value);
    }

    public void PutBytes(byte[] bytes)
    {
        if (bytes != null)
        {
            bytes.CopyTo(Room(bytes.Length));
        }
    }

    public void PutStringNoZeroEnd(string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
        PutCount(bytes.Length);
        PutBytes(bytes);
    }

    public void PutFloatAry1(float[] values)
    {
        int count = values == null ? 0 : values.Length;
        PutCount(count);
        for (int i = 0; i < count; i++)
        {
            BinaryPrimitives.WriteSingleLittleEndian(Room(4), values[i]);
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
        if (count > ushort.MaxValue)
        {
            throw new ArgumentException("more than " + ushort.MaxValue + " elements for a u16 count");
        }
        BinaryPrimitives.WriteUInt16LittleEndian(Room(2), (ushort)count);
    }

    private int Take(int count)
    {
        if (count < 0 || count > m_Size - m_Position)
        {
            throw new EndOfStreamException("read of " + count + " bytes at " + m_Position + " past the packet end " + m_Size);
        }
        int start = m_Position;
        m_Position += count;
        return start;
    }

    private Span<byte> Room(int count)
    {
        int at = Grow(count);
        return m_Buffer.AsSpan(at, count);
    }

    private int Grow(int count)
    {
        int end = m_Position + count;
        if (end > m_Buffer.Length)
        {
            Array.Resize(ref m_Buffer, Math.Max(end, m_Buffer.Length * 2));
        }
        int start = m_Position;
        m_Position = end;
        m_Size = Math.Max(m_Size, end);
        return start;
    }
}
