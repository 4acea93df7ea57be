/*
 * Shows a system message with a confirm button and, only for the confirm-and-cancel type, a cancel
 * button. Both buttons are filled from the SystemTipData passed to Active. InitView wires the
 * buttons once, and RefreshView copies the data's three texts into the labels. Either button
 * closes the tip before running the data's own callback.
 */
using UnityEngine;

/// <summary>
/// The confirm (and cancel) prompt on FRAME_SYSTEMTIP: each button calls its callback and closes the tip.
/// </summary>
public class CSystemTip : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so it points at the last tip constructed.
    /// </summary>
    public static CSystemTip Instance;
    private SystemTipData m_Data;
    private UI_SystemTipUI m_script;

    public CSystemTip(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Prompt)
        : base(id, resName, impower)
    {
        Instance = this;
        bHistory = false;
    }

    protected override void InitView()
    {
        base.InitView();
        m_script = FrameObj.GetComponent<UI_SystemTipUI>();
        UIEventListener.Get(m_script.m_Button_Confirm).onClick = OnConfirm;
        UIEventListener.Get(m_script.m_Button_Cancel).onClick = OnCancel;
    }

    public override void Active(object arg)
    {
        m_Data = (SystemTipData)arg;
        base.Active(arg);
    }

    public override void RefreshView()
    {
        m_script.m_Label_Text.text = m_Data.strText;
        m_script.m_Label_Confirm.text = m_Data.strCmd;
        m_script.m_Label_Cancel.text = m_Data.strCancel;
        // The cancel button is shown only for SimpleTxt_ConfirmAndCancel and hidden for every
        // other type.
        m_script.m_Button_Cancel.SetActive(m_Data.type == eSystemTipType.SimpleTxt_ConfirmAndCancel);
    }

    /// <summary>
    /// Clears what the tip showed last.
    /// </summary>
    public void ResetView()
    {
        m_Data = null;
        if (m_script != null)
        {
            m_script.m_Label_Text.text = string.Empty;
        }
    }

    private void OnConfirm(GameObject go)
    {
        // The data is taken before DeActive and the tip is closed first, so the callback still
        // gets this tip's data and may open the tip again without it being closed right after.
        SystemTipData data = m_Data;
        DeActive();
        if (data != null && data.onConfirm != null)
        {
            data.onConfirm(data);
        }
    }

    private void OnCancel(GameObject go)
    {
        SystemTipData data = m_Data;
        DeActive();
        if (data != null && data.onCancel != null)
        {
            data.onCancel(data);
        }
    }
}
