using System.Collections.Generic;

/// <summary>
/// The short form of another player's data, shown on the player card.
/// </summary>
public class PoolHeroDataDB_Simple
{
    public ulong m_uiAccountID;
    public string m_szSrcName = string.Empty;
    public byte m_ucLevel;
    public byte m_ucGrade;
    public byte m_ucCommandLv;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucVIPLv;
    public byte m_ucPetID;
    public byte m_ucPetLv;
    public uint m_uiPower;
    public string m_strGroupName = string.Empty;
    public Dictionary<int, HeroInfo_Simple> m_heroInfos = new Dictionary<int, HeroInfo_Simple>();
}
