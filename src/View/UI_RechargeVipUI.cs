/*
 * Holds references to the recharge and VIP screen's widgets. These are the title and close button,
 * the VIP level display with a progress bar and its label, and the condition labels. There are
 * also the recharge list's panel and drag box, a VIP item block with name, icon and old and new
 * rebate labels, and paging buttons. Each button is a GameObject with its own label or mark sprite
 * beside it.
 */
using UnityEngine;

/// <summary>
/// View of the recharge and VIP screen (prefab UI_RechargeVip).
/// </summary>
public class UI_RechargeVipUI : UIScriptInfo
{
    public GameObject m_TopTitle;
    public GameObject m_Close_Recharge;
    public UILabel m_Label_VipLevel1;
    public UISprite m_VipLevel_BG;
    public GameObject m_VipEffPos;
    public GameObject m_vipschedule;
    public UIProgressBar m_vipschedulebar;
    public UILabel m_Label_vipschedulebar;
    public UILabel m_Label_conditions1;
    public UILabel m_Label_conditions2;
    public UILabel m_Label_conditionsmax;
    public UISprite m_Sprite_diamond;
    public UISprite m_VipLevel_BG1;
    public UILabel m_noviplabel;
    public GameObject m_Button_seevip;
    public UISprite m_Sprite_seevipMark;
    public GameObject m_Button_AtOncePay;
    public GameObject m_DragBox_Recharge;
    public GameObject m_Panel_Recharge;
    public UISprite m_Sprite_bgm8left;
    public GameObject m_vipuipos;
    public UILabel m_Label_VipLevel;
    public UILabel m_Label_ItemName;
    public UILabel m_Label_rebatenew;
    public UILabel m_Label_rebateold;
    public UISprite m_Sprite_ItemIcon;
    public UILabel m_Label_VipText;
    public GameObject m_Button_sellvip;
    public UISprite m_Sprite_sellvipMark;
    public GameObject m_complete_buy;
    public GameObject m_Button_downpage;
    public UILabel m_Label_downpage;
    public UISprite m_Sprite_downpageMark;
    public GameObject m_Button_uppage;
    public UILabel m_Label_uppage;
    public UISprite m_Sprite_uppageMark;
}
