using UnityEngine;

/// <summary>
/// View of the reconnect window (prefab UI_ReLoading).
/// </summary>
public class UI_ReLoadingUI : UIScriptInfo
{
    public UISprite m_Sprite_juhua;
    public UILabel m_Label_Tips;
    public GameObject m_Waiting;
    public GameObject m_Retry;
    public UILabel m_Label_RetryTip;
    public GameObject m_Button_Retry;
    public GameObject m_Exit;
    public GameObject m_Button_Exit;
}
