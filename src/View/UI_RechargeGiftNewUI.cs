using UnityEngine;

/// <summary>
/// View of the recharge gift screen (prefab UI_RechargeGiftNew).
/// </summary>
public class UI_RechargeGiftNewUI : UIScriptInfo
{
    public GameObject m_TopTitle;
    public GameObject m_CloseButton;
    public GameObject m_ItemList;
}
