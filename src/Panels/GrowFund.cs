using UnityEngine;

/// <summary>
/// The grow fund screen: whether one of its level rewards can be taken.
/// </summary>
public class GrowFund : UIBasePanel
{
    private bool m_bCanGetReward;

    public GrowFund(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool RefRedPoint()
    {
        return m_bCanGetReward;
    }

    public void Close(GameObject go)
    {
        DeActive();
    }
}
