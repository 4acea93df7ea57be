using UnityEngine;

/// <summary>
/// View of the confirm prompt (prefab UI_SystemTip).
/// </summary>
public class UI_SystemTipUI : UIScriptInfo
{
    public UILabel m_Label_Text;
    public GameObject m_Button_Confirm;
    public UILabel m_Label_Confirm;
    public GameObject m_Button_Cancel;
    public UILabel m_Label_Cancel;
}
