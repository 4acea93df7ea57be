using UnityEngine;

/// <summary>
/// A screen: the UI manager builds its view from the prefab on first use, calls InitView once, then
/// Active, ActiveComplete and RefreshView each time it opens.
/// </summary>
public class UIBasePanel : BaseFrame
{
    public UIScriptInfo m_UIScriptComponent;
    public bool actived;
    public bool bHistory = true;
    public bool bFullScreenUI;
    private bool m_bCreate;

    public UIBasePanel(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower)
        : base(id, _resName, _impower)
    {
    }

    public bool Actived
    {
        get { return actived; }
    }

    public bool BeCreate
    {
        get { return m_bCreate; }
    }

    protected virtual void InitView()
    {
    }

    public virtual void Active(object arg)
    {
        actived = true;
        frameObj.SetActive(true);
    }

    protected virtual void ActiveComplete()
    {
        m_bCreate = true;
        SetScreenAdapt();
    }

    public virtual void RefreshView()
    {
    }

    public virtual void DeActive()
    {
        actived = false;
        if (frameObj != null)
        {
            frameObj.SetActive(false);
        }
        Mgr.UI.OnDeActive(this);
    }

    public virtual void Update()
    {
    }

    public virtual void SetScreenAdapt()
    {
    }

    public void Destory()
    {
        if (actived)
        {
            DeActive();
        }
        Object.Destroy(frameObj);
        frameObj = null;
        m_bCreate = false;
    }

    /// <summary>
    /// Opens the panel, building its view first when it has none (called by the UI manager).
    /// </summary>
    public void Open(object arg)
    {
        if (frameObj == null)
        {
            frameObj = Mgr.UI.CreateView(resName);
            m_UIScriptComponent = frameObj.GetComponent<UIScriptInfo>();
            InitView();
        }
        Active(arg);
        ActiveComplete();
        RefreshView();
    }
}
