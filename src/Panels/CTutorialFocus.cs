using System;
using UnityEngine;

/// <summary>
/// The guide's overlay: finds the control a guide step points at in the open frames, dims the
/// screen, points the arrow at it, shows the guide girl's talk and the skip button.
/// </summary>
public class CTutorialFocus : UIBasePanel
{
    public static GameObject m_target;
    public UI_TutorialFocusUI m_UIinfo;
    public bool specialState;
    public bool s_Tip;

    public CTutorialFocus(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public static CTutorialFocus GetInstance()
    {
        return Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI);
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIinfo = frameObj.GetComponent<UI_TutorialFocusUI>();
        UIEventListener.Get(m_UIinfo.m_Button_Skip).onClick = OnSkip;
        UIEventListener.onClickHook = go => CTutorial.OnButtonClickEvent(go);
    }

    public override void Update()
    {
        base.Update();
        CTutorial.FrameUpdate();
    }

    /// <summary>
    /// Whether the frame whose view is named name is open.
    /// </summary>
    public static bool findBaseFrame(string name)
    {
        return Mgr.UI.GetOpenFrame(name) != null;
    }

    /// <summary>
    /// Opens the frame whose view is named name; false when no frame has that name.
    /// </summary>
    public static bool TutorOpenFrame(string name)
    {
        foreach (FrameID id in Enum.GetValues(typeof(FrameID)))
        {
            UIBasePanel panel = Mgr.UI.GetFrame(id);
            if (panel != null && panel.resName.ToString() == name)
            {
                Mgr.UI.Active(id);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The control btn (under path, if given) of the shown object named items; it becomes the target.
    /// </summary>
    public GameObject findCtrlInFrame3(string items, string btn, string path)
    {
        Transform item = FindShown(Mgr.UI.Root.transform, items);
        Transform ctrl = item == null ? null : item.Find(string.IsNullOrEmpty(path) ? btn : path + "/" + btn);
        m_target = ctrl == null ? null : ctrl.gameObject;
        return m_target;
    }

    /// <summary>
    /// Dims the screen around the object named items in the open frame framename.
    /// </summary>
    public bool Focus(string framename, string items)
    {
        IFrame frame = Mgr.UI.GetOpenFrame(framename);
        Transform item = frame == null ? null : FindShown(frame.FrameObj.transform, items);
        if (item == null)
        {
            return false;
        }
        m_target = item.gameObject;
        m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(true);
        return true;
    }

    public void ShowSkipBtn(int nSkip)
    {
        m_UIinfo.m_Button_Skip.SetActive(nSkip >= 0);
    }

    public void ShowTalkArrow(bool bArrow, string strText, int nGirl, string strVoice)
    {
        PointArrow(bArrow);
        m_UIinfo.m_Label_Talk.text = CLanguage.getLanStr(strText);
        m_UIinfo.m_Label_Talk.gameObject.SetActive(!string.IsNullOrEmpty(strText));
        m_UIinfo.m_Sprite_Girl.gameObject.SetActive(nGirl > 0);
        PlayTalkSound(strVoice);
    }

    public void PlayTalkSound(string strVoice)
    {
        if (!string.IsNullOrEmpty(strVoice))
        {
            MusicPlayer.StartPlayMusic(strVoice, false, 1.0f, true);
        }
    }

    /// <summary>
    /// The girl's tip pointing at the target (the bar button from the city).
    /// </summary>
    public void ShowGirlTalk2()
    {
        m_UIinfo.m_Sprite_Girl.gameObject.SetActive(true);
        PointArrow(true);
    }

    public void ResetView()
    {
        m_target = null;
        if (m_UIinfo == null)
        {
            return;
        }
        m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
        m_UIinfo.m_Sprite_Arrow.gameObject.SetActive(false);
        m_UIinfo.m_Sprite_Girl.gameObject.SetActive(false);
        m_UIinfo.m_Label_Talk.gameObject.SetActive(false);
        m_UIinfo.m_Button_Skip.SetActive(false);
    }

    private void PointArrow(bool bArrow)
    {
        m_UIinfo.m_Sprite_Arrow.gameObject.SetActive(bArrow && m_target != null);
        if (bArrow && m_target != null)
        {
            m_UIinfo.m_Sprite_Arrow.transform.position = m_target.transform.position;
        }
    }

    private void OnSkip(GameObject go)
    {
        CTutorial.SkipCurStep();
    }

    private static Transform FindShown(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (!child.gameObject.activeInHierarchy)
            {
                continue;
            }
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindShown(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
