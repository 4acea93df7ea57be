/*
 * Shows a short-lived popup for one skill. Active stores the skill element passed in, and
 * ActiveComplete looks up the child widgets the first time and then fills the icon, name and
 * description. Update closes the panel on its own after about three seconds.
 */
using UnityEngine;

internal class UILearnSkill : UIBasePanel
{
    CData_Skill_Element temp_info;
    private float _curTime = 0;
    
    public Transform m_pos;
    public UISprite m_skillIcon;
    public UILabel m_skillName;
    public UILabel m_skillDes;
    
    public UILearnSkill( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Prompt)
        : base( id, resName, impower)
    {
        
    }
    
    public override void Active( object arg )
    {
        // The cast throws if arg is not a CData_Skill_Element. The element is stored before
        // base.Active so that ShowView, run later from ActiveComplete, can read it.
        temp_info = ( CData_Skill_Element )arg;
        base.Active(arg);
    }
    
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        
        ShowView();
    }
    
    public override void DeActive()
    {
        base.DeActive();
    }
    
    
    #region  方法
    private void Create()
    {
        if (!BeCreate)
        {
            Initialization();
        }
    }

    //显示界面
    public void ShowView()
    {
        // Resetting the timer here restarts the three-second countdown each time the panel is
        // shown.
        _curTime = 0;
        m_skillIcon.spriteName = temp_info.m_SkillIcon;
        m_skillName.text = temp_info.m_SkillName;
        //修改天赋描述中的换行书写方式：读表时|替换为/n，此处再替换为\n英文
        m_skillDes.text = temp_info.m_SkillTipText.Replace("/n","\n");
    }
    
    public override void Update()
    {
        base.Update();

        _curTime += Time.deltaTime;

        // Time.deltaTime adds up real frame time, so the panel closes on the first frame at or
        // after three seconds.
        if (_curTime >= 3)
        {
            DeActive();
        }
    }
    //关闭界面
    private void ClosedView()
    {
        DeActive();
    }

    //得到位置数据
    void Initialization()
    {
        // Widgets are found by child name under UI_Pos and overwrite whatever was assigned to the
        // public fields.
        m_pos = FrameObj.transform.FindChild("UI_Pos");
        m_skillIcon = m_pos.FindChild("Sprite_SkillIcon").GetComponent<UISprite>();
        m_skillName = m_pos.FindChild("Label_SkillName").GetComponent<UILabel>();
        m_skillDes = m_pos.FindChild("Label_SkilInfo").GetComponent<UILabel>();
    }
    #endregion
}
