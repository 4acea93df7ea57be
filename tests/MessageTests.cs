using System.Text;
using Xunit;

public class MessageTests
{
    private static byte[] Bytes(Wrapper msg)
    {
        Packet pack = new Packet();
        msg.Serialize(pack);
        return pack.ToArray();
    }

    [Fact]
    public void NotifySignIsA33ByteSignThenTwoTimers()
    {
        Packet body = new Packet();
        body.PutBytes(Encoding.ASCII.GetBytes("abc"));
        body.PutBytes(new byte[30]);
        body.PutUInt(60);
        body.PutUInt(3600);
        CSMsgNotifySign msg = (CSMsgNotifySign)PackUtil.Unpack(typeof(CSMsgNotifySign), new Packet(body.ToArray()));
        Assert.Equal("abc", msg.m_szSign);
        Assert.Equal(60u, msg.m_uiTimeOut);
        Assert.Equal(3600u, msg.m_uiValidTime);
    }

    [Fact]
    public void VerifySignSendsTheRawSignAndReadsAUShortResult()
    {
        Assert.Equal(new byte[] { 1, 2, 3 }, Bytes(new CSMsgRequestVerifySign { m_szSign = new byte[] { 1, 2, 3 } }));
        CSMsgResponseVerifySign res = (CSMsgResponseVerifySign)PackUtil.Unpack(typeof(CSMsgResponseVerifySign), new Packet(new byte[] { 1, 0 }));
        Assert.Equal((ushort)CSMsgResponseVerifySign.RetType.eCR_Error, res.m_usResultID);
    }

    [Fact]
    public void RegisterSendsHeroThenRawNameAndReadsAUShortResult()
    {
        byte[] name = Encoding.UTF8.GetBytes("Kai");
        Assert.Equal(new byte[] { 4, (byte)'K', (byte)'a', (byte)'i' }, Bytes(new CSMsgRequestRegister { m_ucHeroID = 4, m_szName = name }));
        CSMsgResponseRegister res = (CSMsgResponseRegister)PackUtil.Unpack(typeof(CSMsgResponseRegister), new Packet(new byte[] { 2, 1 }));
        Assert.Equal(0x0102, res.m_usResultID);
    }

}
