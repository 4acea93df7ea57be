/// <summary>
/// The hard challenge reward screen: the diamond multiple won in the castle.
/// </summary>
public class UIHardChallengeReward : UIBasePanel
{
    public byte m_BloodTimes;

    public UIHardChallengeReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
}
