using System;

/// <summary>
/// Sends a request: a Wrapper argument serializes itself; bytes, ints and byte arrays are put in
/// order; any other array puts its elements in order. The send goes through GameBaseAll.SendData.
/// </summary>
public class AppInvoker
{
    public static void CallServer(object msgID, params object[] args)
    {
        Packet pack = new Packet();
        foreach (object arg in args)
        {
            Put(pack, arg);
        }
        UnitySystemConf.GameBaseAll.SendData((MessageKind)Convert.ToInt32(msgID), pack, null);
    }

    private static void Put(Packet pack, object arg)
    {
        if (arg is Wrapper)
        {
            ((Wrapper)arg).Serialize(pack);
        }
        else if (arg is byte)
        {
            pack.PutByte((byte)arg);
        }
        else if (arg is int)
        {
            pack.PutInt((int)arg);
        }
        else if (arg is byte[])
        {
            pack.PutBytes((byte[])arg);
        }
        else
        {
            foreach (object item in (Array)arg)
            {
                Put(pack, item);
            }
        }
    }
}
