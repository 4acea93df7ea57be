/// <summary>
/// Releases a buffer by setting the caller's reference, passed by ref, to null.
/// </summary>
public static class BufferPool
{
    public static void ReleaseBufferToPool(ref byte[] buffer)
    {
        buffer = null;
    }
}
