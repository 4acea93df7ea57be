/*
 * Holds references to the resource bar's widgets. Money and diamond each have a background sprite,
 * a count label, an add button and effect anchor objects, and Spirt has a similar set with a
 * single anchor. The other currencies, such as badge, PVP, spring-hunt, hunter-home, king, union,
 * equip and no-man's-land coins, are each a container GameObject plus a count label.
 */
using UnityEngine;

/// <summary>
/// View of the resource bar (prefab UI_ResourceBar).
/// </summary>
public class UI_ResourceBarUI : UIScriptInfo
{
    public GameObject m_Moneynumpos;
    public UISprite m_Sprite_moneybg2;
    public UILabel m_Label_Money;
    public GameObject m_Button_addmoney;
    public GameObject m_MoneyEffPos;
    public GameObject m_MoneyEffPos2;
    public UISprite m_Sprite_Diamondbg2;
    public UILabel m_Label_Diamond;
    public GameObject m_Button_addDiamond;
    public GameObject m_DiamondEffPos;
    public GameObject m_DiamondEffPos2;
    public GameObject m_Spirt;
    public UISprite m_Sprite_Spirtbg2;
    public UILabel m_Label_Spirt;
    public GameObject m_Button_Spirt;
    public GameObject m_SpirtEffPos2;
    public GameObject m_GameObject_BadgeCoin;
    public UILabel m_Label_BgNum;
    public GameObject m_GameObject_pvpcurrency;
    public UILabel m_Label_pvpcurrencyNum;
    public GameObject m_GameObject_SpringHuntCoin;
    public UILabel m_Label_SHNum;
    public GameObject m_GameObject_HunterHome;
    public UILabel m_Label_HhNum;
    public GameObject m_GameObject_KingCoin;
    public UILabel m_Label_KingCoin;
    public GameObject m_GameObject_UnionCoin;
    public UILabel m_Label_UnionCoin;
    public GameObject m_GameObject_EquipCoin;
    public UILabel m_Label_EquipCoin;
    public GameObject m_GameObject_NoManLandCoin;
    public UILabel m_Label_NoManLandCoin;
}
