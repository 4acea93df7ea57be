/*
 * Shows a notice panel for a readme table ID. InitView binds the title and text labels and the
 * close button. Active stores the int ID, and OpenReadMe loads the CData_Readme row, places the
 * frame at the row's position and fills the title and body.
 */
using UnityEngine;

class UIReadMe : UIBasePanel
{
    private UI_ReadmeUI m_script;
    private UILabel m_Lbl_ReadmeTitle = null;
    private UILabel m_Lbl_ReadmeText = null;
    private int m_MessageID;

    public UIReadMe(FrameID id
        , Enum_PrefabName _resName
        , eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id
        , _resName
        , _impower)
    {

    }

    protected override void InitView()
    {
        base.InitView();

        m_script = FrameObj.GetComponent<UI_ReadmeUI>();
        m_Lbl_ReadmeTitle = m_script.m_Label_ReadmeTitle;
        m_Lbl_ReadmeText = m_script.m_Label_ReadmeText;

        UIEventListener.Get(m_script.m_Close_Readme).onClick = Click_Close;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // The unboxing cast throws unless arg is a boxed int. The text is loaded right here in
        // Active, not in ActiveComplete.
        m_MessageID = (int)arg;
        OpenReadMe();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    private void Click_Close(GameObject go)
    {
        DeActive();
    }

    private void OpenReadMe()
    {
        //更新公告消息
        CData_Readme_Element tablemessage = CData_Readme.GetInstance().GetValue_ByID(m_MessageID);
        if (!tablemessage.GetError())
        {
            // m_CreatePos must have at least two values, used as local x and y, while z is fixed
            // at 0.
            frameObj.transform.localPosition = new Vector3(tablemessage.m_CreatePos[0], tablemessage.m_CreatePos[1], 0);
            frameObj.SetActive(true);

            //ios审核
            if (InitServerConfig.bIosReview)
            {
                CData_AttributeName_Element Element = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");
                if (!Element.GetError())
                {
                    // During iOS review, "VIP" is replaced with the name from the attribute table,
                    // and the result is written back into the row's own fields.
                    tablemessage.m_ReadmeContent = tablemessage.m_ReadmeContent.Replace("VIP", Element.m_Name);
                    tablemessage.m_ReadmeTitle = tablemessage.m_ReadmeTitle.Replace("VIP", Element.m_Name);
                }
            }

            // '@' marks a line break, so "A@B" is shown on two lines.
            m_Lbl_ReadmeTitle.text = tablemessage.m_ReadmeTitle.Replace("@", "\n");
            m_Lbl_ReadmeText.text = tablemessage.m_ReadmeContent.Replace("@", "\n");
        }
    }
}
