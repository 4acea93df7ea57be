/*
 * Holds references to one recharge tile's widgets: a choose button, icon and name, price and
 * amount labels, and separate groups for a present, a month card, a recharge gift, a time limit
 * and a sold-out marker. The class has no behaviour, so showing or hiding those groups falls to
 * the code that uses it.
 */
using UnityEngine;

/// <summary>
/// View of one recharge tile (prefab UI_RechargeInfo).
/// </summary>
public class UI_RechargeInfoUI : UIScriptInfo
{
    public GameObject m_Button_choose;
    public UISprite m_Sprite_Icon;
    public UISprite m_Sprite_Frist;
    public UILabel m_Label_name;
    public UILabel m_Label_CardMoney;
    public UILabel m_Label_moneynums;
    public UILabel m_Label_monthreward1;
    public GameObject m_GameObject_Present;
    public UILabel m_Label_FristCardreward;
    public UILabel m_Label_Cardreward;
    public GameObject m_GameObject_PresentInfo;
    public GameObject m_GameObject_MonthCard;
    public UILabel m_Label_monthdays;
    public UILabel m_Label_monthreward2;
    public UILabel m_Label_monthreward3;
    public UISprite m_Sprite_diamond1;
    public GameObject m_GameObject_RechargeGift;
    public UILabel m_Label_RechargeGift;
    public UISprite m_Sprite_RechargeGift;
    public UILabel m_Label_RechargeGiftReward;
    public UILabel m_Label_TimeLimit;
    public GameObject m_GameObject_SoldOut;
}
