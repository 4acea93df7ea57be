/*
 * Holds the role frame view's single widget reference, the suit button.
 */
using UnityEngine;

public class UI_RoleFrameUI : UIScriptInfo
{
    public GameObject m_SuitButton;
}
