using UnityEngine;

/// <summary>
/// Short floating messages under the UI root that go away by themselves.
/// </summary>
public class MessageTip
{
    private static MessageTip s_Instance;

    public static MessageTip Instance()
    {
        if (s_Instance == null)
        {
            s_Instance = new MessageTip();
        }
        return s_Instance;
    }

    /// <summary>
    /// Shows the text with the given id (its AttributeName entry), or the type's name when there
    /// is none, for two seconds.
    /// </summary>
    public void Creat(Enum_MessageTipType type, int id = 0, object arg = null)
    {
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName(id.ToString());
        GameObject go = new GameObject("MessageTip");
        go.transform.parent = Mgr.UI.Root.transform;
        go.AddComponent<UILabel>().text = element.GetError() ? type.ToString() : element.m_Name;
        Object.Destroy(go, 2f);
    }
}
