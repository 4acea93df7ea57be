/// <summary>
/// The seven-day login screen: day i's reward can be taken from the i-th day after creation on,
/// once, and the flags of the taken ones are kept here.
/// </summary>
public class CSevenDayAct : UIBasePanel
{
    private bool[] m_bGotReward = new bool[7];

    public CSevenDayAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// The first day page with a reward to take by creation day nDay, or -1.
    /// </summary>
    public int RefRedPointShowDay(int nDay)
    {
        for (int i = 0; i < m_bGotReward.Length && i < nDay; i++)
        {
            if (!m_bGotReward[i])
            {
                return i;
            }
        }
        return -1;
    }

    public bool RefRedPoint(int nDay)
    {
        return RefRedPointShowDay(nDay) >= 0;
    }
}
