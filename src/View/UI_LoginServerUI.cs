/*
 * Holds references to the login screen's widgets: labels, one text input, several buttons kept as
 * plain GameObjects, and two panels. The class has no behaviour, and fields that are never set
 * stay null.
 */
using UnityEngine;

/// <summary>
/// View of the login screen (prefab UI_LoginServer).
/// </summary>
public class UI_LoginServerUI : UIScriptInfo
{
    public UILabel m_Label_Version;
    public GameObject m_Button_Notice;
    /// <summary>
    /// The only text input on this view.
    /// </summary>
    public UIInput m_Input1;
    public UILabel m_Label1;
    public GameObject m_Button_ChangeID;
    public GameObject m_Button_LoginIn;
    public UILabel m_Label_LoginIn;
    public GameObject m_Button_Cancel;
    public GameObject m_Button_FaceBook;
    public GameObject m_Button_Guest;
    public GameObject m_Button_ChangeServer;
    public UILabel m_Label_ServerName;
    public GameObject m_Button_MyServer;
    public GameObject m_Panel2;
    public GameObject m_Button_ServerBig;
    public GameObject m_Panel1;
    public GameObject m_Button_Server;
}
