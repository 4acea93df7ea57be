using UnityEngine;

/// <summary>
/// View of the sell screen (prefab UI_ShowSell).
/// </summary>
public class UI_ShowSellUI : UIScriptInfo
{
    public UILabel m_Label_SellNum;
    public GameObject m_Button_SellUp;
    public GameObject m_Button_SellDown;
}
