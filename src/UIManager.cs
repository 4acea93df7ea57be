using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI manager behind Mgr.UI: every panel is registered under its FrameID; Active opens it
/// synchronously and the open frames are kept in the order they were opened.
/// </summary>
public class UIManager
{
    private Dictionary<FrameID, UIBasePanel> m_Panels = new Dictionary<FrameID, UIBasePanel>();
    private List<UIBasePanel> m_OpenFrames = new List<UIBasePanel>();
    public CommAtlas CommAtlas = new CommAtlas();

    public GUIRoot Root
    {
        get { return GUIRoot.Instance; }
    }

    public void Register(UIBasePanel panel)
    {
        m_Panels[panel.frameID] = panel;
    }

    public void Active(FrameID id, object arg = null, bool bTop = true, eUIPrioType prio = eUIPrioType.Prio_Default)
    {
        UIBasePanel panel;
        if (!m_Panels.TryGetValue(id, out panel))
        {
            Debug.LogWarning("UI: no panel registered for " + id);
            return;
        }
        m_OpenFrames.Remove(panel);
        m_OpenFrames.Add(panel);
        panel.Open(arg);
    }

    public void Active<T>(FrameID id, T arg, bool bTop, eUIPrioType prio)
    {
        Active(id, (object)arg, bTop, prio);
    }

    public void DeActive(FrameID id)
    {
        UIBasePanel panel;
        if (m_Panels.TryGetValue(id, out panel) && panel.actived)
        {
            panel.DeActive();
        }
    }

    /// <summary>
    /// Closes every open frame but the ones given.
    /// </summary>
    public void DeActiveAll(FrameID[] keep)
    {
        foreach (UIBasePanel panel in m_OpenFrames.ToArray())
        {
            if (System.Array.IndexOf(keep, panel.frameID) < 0 && panel.actived)
            {
                panel.DeActive();
            }
        }
    }

    public void OnDeActive(UIBasePanel panel)
    {
        m_OpenFrames.Remove(panel);
    }

    public void Destory(FrameID id)
    {
        UIBasePanel panel;
        if (m_Panels.TryGetValue(id, out panel))
        {
            panel.Destory();
        }
    }

    public T GetPanel<T>(FrameID id) where T : UIBasePanel
    {
        UIBasePanel panel;
        m_Panels.TryGetValue(id, out panel);
        return panel as T;
    }

    public UIBasePanel GetFrame(FrameID id)
    {
        return GetPanel<UIBasePanel>(id);
    }

    public bool Actived(FrameID id)
    {
        UIBasePanel panel = GetFrame(id);
        return panel != null && panel.actived;
    }

    /// <summary>
    /// The frame opened last of those still open, or -1 when none is.
    /// </summary>
    public FrameID GetCurOpenFrame()
    {
        return m_OpenFrames.Count == 0 ? (FrameID)(-1) : m_OpenFrames[m_OpenFrames.Count - 1].frameID;
    }

    public IFrame GetActiveFrame(FrameID id)
    {
        UIBasePanel panel = GetFrame(id);
        return panel != null && panel.actived ? panel : null;
    }

    /// <summary>
    /// The open frame whose view object has this name.
    /// </summary>
    public IFrame GetOpenFrame(string name)
    {
        return m_OpenFrames.Find(p => p.frameObj != null && p.frameObj.name == name);
    }

    /// <summary>
    /// Whether an open frame is one the back key can close (a frame kept in the history).
    /// </summary>
    public bool IsHasFrameBack()
    {
        return m_OpenFrames.Exists(p => p.bHistory);
    }

    /// <summary>
    /// Builds a frame's view under the UI root from its prefab; a frame without one is an empty
    /// object named after it.
    /// </summary>
    public GameObject CreateView(Enum_PrefabName resName)
    {
        string name = resName.ToString();
        GameObject prefab = Resources.Load("UI/" + name) as GameObject;
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        go.name = name;
        go.transform.parent = Root.transform;
        return go;
    }

    public void Update()
    {
        foreach (UIBasePanel panel in m_OpenFrames.ToArray())
        {
            if (panel.actived)
            {
                panel.Update();
            }
        }
    }
}
