using UnityEngine;

/// <summary>
/// View of a player head icon (prefab UI_PlayerIcon).
/// </summary>
public class UI_PlayerIconUI : UIScriptInfo
{
    public UISprite m_Sprite_PlayerHead;
    public UISprite m_Sprite_Baner1;
    public UILabel m_Label_LvNum;
    public UISprite m_Sprite_Vip;
}
