/// <summary>
/// The player's territory state.
/// </summary>
public class TerritoryData
{
    private static TerritoryData s_Instance;
    public byte m_ucLeftExploreNum;

    public static TerritoryData GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new TerritoryData();
        }
        return s_Instance;
    }

    // A territory can be explored while explorations are left today.
    public bool IsNowCanExploreTerritory()
    {
        return m_ucLeftExploreNum > 0;
    }
}
