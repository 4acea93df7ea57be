/// <summary>
/// The bag: item ID to count, kept in SystemData.m_BagData.
/// </summary>
public class BagMgr
{
    private static BagMgr s_Instance;

    public static BagMgr GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new BagMgr();
        }
        return s_Instance;
    }

    // bAdd adds the count to what the bag holds; otherwise the count replaces it.
    public void AddItem(AwardItemInfo item, bool bAdd)
    {
        int num;
        UnitySystemConf.SystemData.m_BagData.TryGetValue((int)item.uiItemID, out num);
        UnitySystemConf.SystemData.m_BagData[(int)item.uiItemID] = (bAdd ? num : 0) + (int)item.uiItemNum;
    }
}
