using System.Collections.Generic;

/// <summary>
/// The chest screen: keeps the rewards the chest notifications bring while it is open.
/// </summary>
public class CAnduyaBox : UIBasePanel
{
    private Dictionary<int, int> m_dicReward = new Dictionary<int, int>();
    private bool m_bNewHero;

    public CAnduyaBox(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void AddAnduyareward(Dictionary<int, int> dicReward, bool bNewHero)
    {
        foreach (KeyValuePair<int, int> reward in dicReward)
        {
            int num;
            m_dicReward.TryGetValue(reward.Key, out num);
            m_dicReward[reward.Key] = num + reward.Value;
        }
        m_bNewHero |= bNewHero;
    }
}
