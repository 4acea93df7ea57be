using UnityEngine;

/// <summary>
/// The sell screen: how many of an item to sell, raised and lowered by its sell-count buttons.
/// </summary>
public class ShowSell : UIBasePanel
{
    private static ShowSell s_Instance;
    public int m_nSellNum = 1;
    private UI_ShowSellUI m_script;

    public ShowSell(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        s_Instance = this;
    }

    public static ShowSell Instance()
    {
        return s_Instance;
    }

    protected override void InitView()
    {
        base.InitView();
        m_script = FrameObj.GetComponent<UI_ShowSellUI>();
        UIEventListener.Get(m_script.m_Button_SellUp).onClick = SellNumUp;
        UIEventListener.Get(m_script.m_Button_SellDown).onClick = SellNumDown;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        m_nSellNum = 1;
    }

    public override void RefreshView()
    {
        m_script.m_Label_SellNum.text = m_nSellNum.ToString();
    }

    public void SellNumUp(GameObject go)
    {
        m_nSellNum++;
        RefreshView();
    }

    /// <summary>
    /// Lowers the count, which stays at least 1.
    /// </summary>
    public void SellNumDown(GameObject go)
    {
        if (m_nSellNum > 1)
        {
            m_nSellNum--;
        }
        RefreshView();
    }
}
