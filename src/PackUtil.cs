/*
 * Builds a wrapper of the given type through its parameterless constructor, then fills it from the
 * packet's current position.
 */
using System;

public static class PackUtil
{
    public static Wrapper Unpack(Type type, Packet pack)
    {
        Wrapper msg = (Wrapper)Activator.CreateInstance(type);
        msg.UnSerialize(pack);
        return msg;
    }
}
