using System.Collections.Generic;

/// <summary>
/// Properties of the player's heroes from the role data. Heroes 1 and 2 are the two main heroes;
/// the player has one of them.
/// </summary>
public class Data_HeroProperty
{
    private static Data_HeroProperty s_Data = new Data_HeroProperty();

    public static int MainHeroID
    {
        get { return UnitySystemConf.SystemData.m_heroInfos.ContainsKey(2) && !UnitySystemConf.SystemData.m_heroInfos.ContainsKey(1) ? 2 : 1; }
    }

    public static Data_HeroProperty GetData()
    {
        return s_Data;
    }

    // Hero ID to ability (power) of every owned hero.
    public static Dictionary<int, int> GetHeroAbility()
    {
        Dictionary<int, int> ability = new Dictionary<int, int>();
        foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo> item in UnitySystemConf.SystemData.m_heroInfos)
        {
            ability[item.Key] = item.Value.m_iAbility;
        }
        return ability;
    }

    public int TotalAbility()
    {
        int total = 0;
        foreach (int value in GetHeroAbility().Values)
        {
            total += value;
        }
        return total;
    }
}
