using UnityEngine;

/// <summary>
/// Keeps on an effect object the widget it is drawn against and whether it is drawn before
/// (over) or behind it.
/// </summary>
public class ChangeRenderQueue : MonoBehaviour
{
    public UIWidget m_Target;
    public bool m_bBefore;

    public static void SetGoBeforeTarget(GameObject go, UIWidget target)
    {
        SetTarget(go, target, true);
    }

    public static void SetGoBehindTarget(GameObject go, UIWidget target)
    {
        SetTarget(go, target, false);
    }

    static void SetTarget(GameObject go, UIWidget target, bool bBefore)
    {
        ChangeRenderQueue queue = go.GetComponent<ChangeRenderQueue>();
        if (queue == null)
        {
            queue = go.AddComponent<ChangeRenderQueue>();
        }
        queue.m_Target = target;
        queue.m_bBefore = bBefore;
    }
}
