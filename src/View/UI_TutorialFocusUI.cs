/*
 * Widget references for the tutorial focus view: backdrop, arrow, figure, talk label and skip
 * button.
 */
using UnityEngine;

public class UI_TutorialFocusUI : UIScriptInfo
{
    public UISprite m_Sprite_BlackBG;
    public UISprite m_Sprite_Arrow;
    public UISprite m_Sprite_Girl;
    public UILabel m_Label_Talk;
    public GameObject m_Button_Skip;
}
