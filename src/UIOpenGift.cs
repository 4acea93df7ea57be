/*
 * Shows one gift from the bag, with buttons to open it or close the panel. ActiveComplete runs
 * Create once to bind the widgets and handlers from UI_OpenGiftUI. It then rebuilds m_GiftData
 * from the bag, and RefreshPanel displays the first entry that has an item record. That entry's ID
 * goes into m_curGiftID, which OpenGift and IconPress act on. If no entry has a record, the panel
 * closes.
 */
using System.Collections.Generic;
using UnityEngine;

class UIOpenGift : UIBasePanel
{
    /// <summary>
    /// The frame's first local position is captured once, so repeated adapt calls add the offset to
    /// that base and do not stack.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 frameObjVec3;
    //界面控件脚本实例
    public UI_OpenGiftUI m_OpenGiftScript;
    //打开礼包按钮
    public GameObject m_Button_OpenGift;
    //关闭按钮
    public GameObject m_Button_Close;
    //礼包数量控件
    public UILabel m_Label_GiftNum;
    //礼物名称控件
    public UILabel m_Label_GiftName;
    //礼物品质Icon
    public UISprite m_Sprite_Giftqualiity;
    //礼物Icon
    public UISprite m_Sprite_GiftIcon;
    //问号Icon
    public GameObject m_GameObject_GiftTipsPos;
    //礼物数据
    public Dictionary<int, int> m_GiftData = new Dictionary<int, int>();
    //当前礼物ID
    private int m_curGiftID = -1;
    public UIOpenGift(FrameID id,
       Enum_PrefabName resName,
       eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void SetScreenAdapt()
    {
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No adaptation is applied when the screen is not full-screen but camera FOV adaptation is
        // in use.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        // With a stored x of 10 and an adapt delta of 5, x becomes 15 on every call, not 15, then
        // 20.
        float __fAdaptDeltaX = frameObjVec3.x + screenAdapt.m_fAdaptDeltaX;
        float __fAdaptDeltaY = frameObjVec3.y + screenAdapt.m_fAdaptDeltaY;
        float __fAdaptDeltaZ = frameObjVec3.z;
        frameObj.transform.localPosition = new Vector3(
            __fAdaptDeltaX, 
            __fAdaptDeltaY, 
            __fAdaptDeltaZ);
    }

    protected override void ActiveComplete()
    {
        Create();

        base.ActiveComplete();

        //刷新数据
        UpdateGiftData();

        //刷新界面
        RefreshPanel();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    #region  方法
    //创建界面
    private void Create()
    {
        if (!BeCreate)
        {
            // If the frame object or its UI_OpenGiftUI script is missing, Create returns with the
            // widget fields and click handlers left unassigned.
            if (frameObj == null)
            {
                return;
            }

            m_OpenGiftScript = frameObj.GetComponent<UI_OpenGiftUI>();
            if (m_OpenGiftScript == null)
            {
                return;
            }

            m_Button_OpenGift = m_OpenGiftScript.m_Button_OpenGift;
            m_Button_Close = m_OpenGiftScript.m_Button_Close;
            m_Label_GiftNum = m_OpenGiftScript.m_Label_GiftNum;
            m_Label_GiftName = m_OpenGiftScript.m_Label_GiftName;
            m_Sprite_Giftqualiity = m_OpenGiftScript.m_Sprite_Giftqualiity;
            m_Sprite_GiftIcon = m_OpenGiftScript.m_Sprite_GiftIcon;
            m_GameObject_GiftTipsPos = m_OpenGiftScript.m_GameObject_GiftTipsPos;

            UIEventListener.Get(m_Button_Close).onClick = Close;
            UIEventListener.Get(m_Button_OpenGift).onClick = OpenGift;
            UIEventListener.Get(m_Sprite_GiftIcon.gameObject).onPress = IconPress;
            SetScreenAdapt();
            
        }
    }

    //更新礼包数据
    public void UpdateGiftData()
    {
        // Keys are item IDs and values are bag counts. The first pass takes present records of
        // type 3, and the second adds type-8 items.
        m_GiftData.Clear();
        //根据背包里的礼包存入领取到的数据
        foreach (var item in UnitySystemConf.SystemData.m_BagData)
        {
            CData_Present_Element tempData = CData_Present.GetInstance().GetValue_ByItemId(item.Key);
            //现在配置表里的礼包只有提升宝石开箱机会礼包
            if (!tempData.GetError() && tempData.m_Type == 3)
            {
                m_GiftData.Add(item.Key, item.Value);
                
            }
        }

        //根据背包里的礼盒存入领取到的数据
        foreach (var item in UnitySystemConf.SystemData.m_BagData)
        {
            CData_Item_Element tempData = CData_Item.GetInstance().GetValue_ByItemID(item.Key);
            // The ContainsKey check stops Dictionary.Add from throwing when an item was already
            // added by the present pass.
            if (tempData.m_Type == 8 && !m_GiftData.ContainsKey(item.Key))
            {
                m_GiftData.Add(item.Key, item.Value);
            }
        }
    }

    //刷新界面
    public void RefreshPanel()
    {
        // Only one gift is shown, and the return stops at the first entry with an item record.
        // Dictionary enumeration order is not specified, so which gift comes first is not fixed.
        foreach (var item in m_GiftData)
        {
            CData_Item_Element tempData = CData_Item.GetInstance().GetValue_ByItemID(item.Key);
            if (tempData != null)
            {
                m_Sprite_GiftIcon.spriteName = tempData.m_Icon;
                m_Sprite_Giftqualiity.spriteName = "iconquality_" + tempData.m_Quality;
                m_Label_GiftName.text = tempData.m_ItemName;
                m_curGiftID = item.Key;
                m_Label_GiftNum.text = item.Value.ToString();
                return;
            }
        }
        DeActive();
    }

    //关闭
    public void Close(GameObject obj)
    {
        DeActive();
    }

    //打开礼包
    public void OpenGift(GameObject obj)
    {
        // m_curGiftID stays -1 until RefreshPanel finds an entry.
        CData_Present_Element tempData = CData_Present.GetInstance().GetValue_ByItemId(m_curGiftID);
        if (!tempData.GetError())
        {
            //跳转道具Tips
            if (tempData.m_Type == 2)
            {
                // Type 2 opens the package view for the present's item and returns, so none of the
                // checks below run.
                CPackageView.PackageShowInfo temp = new CPackageView.PackageShowInfo();
                temp.itemId = tempData.m_ItemId;
                temp.bBag = true;
                Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, temp);
                return;
            }
            //跳转抽卡界面
            if (tempData.m_Type == 3)
            {
                Mgr.UI.Active(FrameID.FRAME_ANDUYABOX, m_curGiftID);
            }
            else
            {
                // Any other present type is used directly: one unit, on behalf of the main hero,
                // whose ID is narrowed to a byte.
                C2SMsgUseItem msg = new C2SMsgUseItem();
                msg.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
                msg.m_usUseCount = 1;
                msg.m_uiItemID = (uint)m_curGiftID;
                AppInvoker.CallServer((int)EGameMsg.eMsgUseItem, msg);
            }
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // Holding the icon shows the tooltip for the current gift, and releasing it closes the
        // tooltip.
        if (bIsPress)
        {
            ShowTip.Instance.Start(m_curGiftID, DescTipType.Item, m_GameObject_GiftTipsPos.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    #endregion
}
