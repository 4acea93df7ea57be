/*
 * Holds references to the player card's widgets: three backgrounds, close and chat buttons, the
 * player icon, labels for name, level and other stats, and one team and summon slot. Nothing in
 * this class fills them.
 */
using UnityEngine;

/// <summary>
/// View of another player's card (prefab UI_PVPPlayerInt).
/// </summary>
public class UI_PvPPlayerIntUI : UIScriptInfo
{
    public GameObject m_GameObject_bg1;
    public GameObject m_GameObject_bg2;
    public GameObject m_GameObject_bg3;
    public GameObject m_Button_Close;
    public GameObject m_Button_Chat;
    public GameObject m_PlayerIcon;
    public UILabel m_Label_PlayerName;
    public UILabel m_Label_PlayerLevel;
    public UILabel m_Label_PlayerDan;
    public UILabel m_Label_PlayerLord;
    public UISprite m_Sprite_PlayerLord;
    public UILabel m_Label_PlayerNum;
    public UILabel m_Label_Union;
    public UILabel m_Label_PlayerFight1;
    public GameObject m_TeamGroup1;
    public GameObject m_TeamSummon1;
    public UISprite m_Sprite_SummonIcon1;
    public UILabel m_Label_SummonLvNum1;
}
