using UnityEngine;

/// <summary>
/// View of the gun choice window (prefab UI_SelGun).
/// </summary>
public class UI_SelGunUI : UIScriptInfo
{
    public GameObject m_Button_Close;
    public GameObject m_Button_confirm;
    public GameObject m_GameObject_GunListPanel;
    public GameObject m_Button_Gun;
}
