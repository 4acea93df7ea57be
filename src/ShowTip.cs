using UnityEngine;

/// <summary>
/// The description tip of an item, shown at an anchor while its icon is pressed.
/// </summary>
public class ShowTip
{
    public static ShowTip Instance = new ShowTip();
    private GameObject m_Tip;

    public void Start(int id, DescTipType type, Transform pos)
    {
        Close();
        m_Tip = new GameObject("ShowTip");
        m_Tip.transform.parent = pos;
        m_Tip.AddComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(id).m_ItemName;
    }

    public void Close()
    {
        Object.Destroy(m_Tip);
        m_Tip = null;
    }
}
