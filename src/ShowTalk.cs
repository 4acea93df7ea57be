using UnityEngine;

/// <summary>
/// A talk of the guide: its text (the AttributeName entry "Talk" + id) under the UI root until the
/// player clicks it, which ends the talk.
/// </summary>
public class ShowTalk
{
    public delegate void OnTalkFinish(int talkId);

    public static ShowTalk Instance = new ShowTalk();
    private GameObject m_Talk;

    public bool Start(int talkId, OnTalkFinish onFinish)
    {
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("Talk" + talkId);
        if (element.GetError())
        {
            return false;
        }
        Object.Destroy(m_Talk);
        m_Talk = new GameObject("ShowTalk");
        m_Talk.transform.parent = Mgr.UI.Root.transform;
        m_Talk.AddComponent<UILabel>().text = element.m_Name;
        GameObject talk = m_Talk;
        UIEventListener.Get(talk).onClick = go =>
        {
            Object.Destroy(talk);
            onFinish(talkId);
        };
        return true;
    }
}
