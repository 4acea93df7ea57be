using UnityEngine;

/// <summary>
/// A frame the UI manager knows: its id, the prefab its view is built from, and the view object once built.
/// </summary>
public class BaseFrame : IFrame
{
    public FrameID frameID;
    public Enum_PrefabName resName;
    public eUIPrioType prioType;
    public GameObject frameObj;

    public GameObject FrameObj
    {
        get { return frameObj; }
    }

    public BaseFrame(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower)
    {
        frameID = id;
        resName = _resName;
        prioType = _impower;
    }
}
