/// <summary>
/// Sends the login token request in a fixed order. Numbers are little-endian, and each string is a
/// u16 byte count followed by its UTF-8 bytes.
/// </summary>
public class CCSMsgRequestVerifyToken : Wrapper
{
    public uint m_uiClientVersion;
    public string m_strPlatformAccName;
    public string m_strToken;
    public uint m_uiOS;
    public string m_strMachineDesc;
    public uint m_uiPlatformID;
    public string m_strExtInfo;
    public ulong m_ullPlatformAccID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiClientVersion);
        pack.PutStringNoZeroEnd(m_strPlatformAccName);
        pack.PutStringNoZeroEnd(m_strToken);
        pack.PutUInt(m_uiOS);
        pack.PutStringNoZeroEnd(m_strMachineDesc);
        pack.PutUInt(m_uiPlatformID);
        pack.PutStringNoZeroEnd(m_strExtInfo);
        // The platform account id goes last as eight bytes, with the low half first.
        pack.PutULong(m_ullPlatformAccID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
