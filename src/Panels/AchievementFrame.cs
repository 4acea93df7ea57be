using System.Collections.Generic;

/// <summary>
/// The achievement screen: each type's count (from the player's achievement info) against the
/// count its next award needs.
/// </summary>
public class AchievementFrame : UIBasePanel
{
    private static Dictionary<int, uint> s_dicNowNum = new Dictionary<int, uint>();
    private Dictionary<int, uint> m_dicAwardNum = new Dictionary<int, uint>();

    public AchievementFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// Takes type nType's count (types from 1) from the player's achievement info.
    /// </summary>
    public static void ClientSetAchieveData(int nType)
    {
        s_dicNowNum[nType] = UnitySystemConf.SystemData.achievesInfo[nType - 1].uiNowNum;
    }

    public bool IsHasAchieveComplete()
    {
        foreach (KeyValuePair<int, uint> award in m_dicAwardNum)
        {
            uint num;
            if (s_dicNowNum.TryGetValue(award.Key, out num) && num >= award.Value)
            {
                return true;
            }
        }
        return false;
    }
}
