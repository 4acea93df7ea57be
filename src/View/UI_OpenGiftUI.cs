using UnityEngine;

/// <summary>
/// View of the open gift window (prefab UI_OpenGift).
/// </summary>
public class UI_OpenGiftUI : UIScriptInfo
{
    public GameObject m_Button_Close;
    public UISprite m_Sprite_Giftqualiity;
    public UISprite m_Sprite_GiftIcon;
    public UILabel m_Label_GiftName;
    public UILabel m_Label_GiftNum;
    public GameObject m_GameObject_GiftTipsPos;
    public GameObject m_Button_OpenGift;
}
