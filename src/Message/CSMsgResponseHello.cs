/*
 * Unpacks the hello reply field by field in the fixed wire order. It reads fixed-size numbers
 * first, then a u16-length name and the activity block. Next come a u16-counted hero list, a union
 * flag byte and a u16-counted list of shop id bytes, then six PVP and map bytes. Each read must
 * match the sender's layout, since one wrong size shifts every field after it. RecvHello copies
 * the result into SystemData and SystemGlobal.
 */
using System.Collections.Generic;

/// <summary>
/// Reply to CSMsgRequestHello: the role of the logged-in account and the server time.
/// </summary>
public class CSMsgResponseHello : Wrapper
{
    public uint m_uiServerTime;
    public uint m_uiAccountID;
    public string m_strName;
    public byte m_ucLevel;
    public byte m_ucCommandLv;
    public uint m_uiCommandExp;
    public byte m_ucVipLv;
    public byte m_ucVipExp;
    public uint m_uiGold;
    public uint m_uiDamond;
    public byte m_ucFatigue;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucRookieStep;
    public uint m_uiCreateTime;
    public uint m_uiOpenServerTime;
    public int m_iCreateDayNum;
    public ActivityWrap m_activity = new ActivityWrap();
    public List<UnitySystemConf.SystemData.HeroInfo> m_heroInfos = new List<UnitySystemConf.SystemData.HeroInfo>();
    public bool m_bHasUnion;
    public List<byte> m_ActShopIDs = new List<byte>();
    public byte m_ucPVPRestNum;
    public byte m_ucPVPCount;
    public byte m_ucGetRewardRecord;
    public byte m_ucNowOrdinaryMapID;
    public byte m_ucNowOrdinaryEctypeIndex;
    public byte m_ucNowEliteMapID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiServerTime = pack.GetUInt();
        m_uiAccountID = pack.GetUInt();
        m_strName = pack.GetString();
        m_ucLevel = pack.GetByte();
        m_ucCommandLv = pack.GetByte();
        m_uiCommandExp = pack.GetUInt();
        m_ucVipLv = pack.GetByte();
        m_ucVipExp = pack.GetByte();
        m_uiGold = pack.GetUInt();
        m_uiDamond = pack.GetUInt();
        m_ucFatigue = pack.GetByte();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucRookieStep = pack.GetByte();
        m_uiCreateTime = pack.GetUInt();
        m_uiOpenServerTime = pack.GetUInt();
        m_iCreateDayNum = pack.GetInt();
        // The activity block sits inline and is read by ActivityWrap from the current position.
        m_activity.UnSerialize(pack);
        // The count is read once as the loop's start. Each hero takes nine bytes: an int id, a
        // quality byte and an int ability. A count of 2 reads 18 bytes.
        for (int i = pack.GetUShort(); i > 0; i--)
        {
            UnitySystemConf.SystemData.HeroInfo hero = new UnitySystemConf.SystemData.HeroInfo();
            hero.m_heroID = pack.GetInt();
            hero.m_heroQuality = pack.GetByte();
            hero.m_iAbility = pack.GetInt();
            m_heroInfos.Add(hero);
        }
        // Any nonzero byte means the role has a union.
        m_bHasUnion = pack.GetByte() != 0;
        // The u16 count sizes the array before its bytes are read, so a count of 3 reads the next
        // three bytes as shop ids.
        m_ActShopIDs.AddRange(pack.GetBytes(new byte[pack.GetUShort()]));
        m_ucPVPRestNum = pack.GetByte();
        m_ucPVPCount = pack.GetByte();
        m_ucGetRewardRecord = pack.GetByte();
        m_ucNowOrdinaryMapID = pack.GetByte();
        m_ucNowOrdinaryEctypeIndex = pack.GetByte();
        m_ucNowEliteMapID = pack.GetByte();
    }
}
