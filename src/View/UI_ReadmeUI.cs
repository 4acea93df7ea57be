using UnityEngine;

/// <summary>
/// View of the readme window (prefab UI_Readme).
/// </summary>
public class UI_ReadmeUI : UIScriptInfo
{
    public UILabel m_Label_ReadmeTitle;
    public UILabel m_Label_ReadmeText;
    public GameObject m_Close_Readme;
}
