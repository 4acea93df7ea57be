/// <summary>
/// The task screen: which of its rewards are complete and can be taken; m_bGetRewardCD is set
/// while a completion request waits for its reply.
/// </summary>
public class TaskFrame : UIBasePanel
{
    public bool m_bGetRewardCD;
    private bool m_bTaskComplete;
    private bool m_bMonthCardComplete;
    private bool m_bPowerComplete;
    private bool m_bAddPower2;
    private bool m_bDailyBoxComplete;

    public TaskFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool IsHasTaskComplete()
    {
        return m_bTaskComplete;
    }

    public bool IsHasMonthCardComplete()
    {
        return m_bMonthCardComplete;
    }

    public bool IsHasPowerComplete()
    {
        return m_bPowerComplete;
    }

    public bool GetAddPower2Flag()
    {
        return m_bAddPower2;
    }

    public bool IsHasDailyBoxComplete()
    {
        return m_bDailyBoxComplete;
    }
}
