using UnityEngine;

/// <summary>
/// Helpers the screens share: head pictures, quality colours and the red-point rules, answered
/// from the role data and the tables.
/// </summary>
public class StaticMethod
{
    // Heads are the PlayerHead entries of type 1 (type 2 are the frames).
    public static void SetPlayHeadPic(UISprite sprite, int headID)
    {
        sprite.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(1, headID).m_HeadIcon;
    }

    public static string QualityColor(int quality)
    {
        return CTools.Instance().GetColorByQuality(quality);
    }

    public static string QualityRimName(int quality)
    {
        return "common_quality_" + quality;
    }

    // Holding a hero's icon shows its hero item's tip (hero items are hero ID + 1000).
    public static void PressHeroIcon(GameObject go, int heroID)
    {
        UIEventListener.Get(go).onPress = delegate(GameObject target, bool isPressed)
        {
            if (isPressed)
            {
                ShowTip.Instance.Start(heroID + 1000, DescTipType.Item, target.transform);
            }
            else
            {
                ShowTip.Instance.Close();
            }
        };
    }

    public static bool BeRedUnionPvpReward()
    {
        return UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucRewardFlag != 0;
    }

    // Lit while a shop's red point is on.
    public static bool IsShopRed()
    {
        return UIShop.RedPointShow(UIShop.ShopSource.PvP);
    }

    public static bool IsHasDayTask()
    {
        return UnitySystemConf.SystemData.m_ucDayTaskNum > 0;
    }

    public static int GetMoneyNumById(int itemID)
    {
        switch (CTools.Instance().GetGetMoney(itemID))
        {
            case MoneyID.Money_ID_Gold:
                return (int)UnitySystemConf.SystemData.m_uiGold;
            case MoneyID.Money_ID_Fatigue:
                return UnitySystemConf.SystemData.m_ucFatigue;
            case MoneyID.Money_ID_Diamond:
                return (int)UnitySystemConf.SystemData.m_uiDamond;
            case MoneyID.Money_ID_HolidayMoney1:
                return UnitySystemConf.SystemData.m_iHolidayMoney1;
            case MoneyID.Money_ID_HolidayMoney2:
                return UnitySystemConf.SystemData.m_iHolidayMoney2;
        }
        return 0;
    }

    public static int GetItemNumInBag(int itemID)
    {
        int num;
        UnitySystemConf.SystemData.m_BagData.TryGetValue(itemID, out num);
        return num;
    }

    // The free summon is ready once its server time has come.
    public static bool BeRedSummon()
    {
        return UnitySystemConf.SystemData.m_uiFreeSummonTime <= CTools.Instance().GetSeverTime();
    }

    public static bool BeRedMainHero()
    {
        UnitySystemConf.SystemData.HeroInfo hero;
        return UnitySystemConf.SystemData.m_heroInfos.TryGetValue(Data_HeroProperty.MainHeroID, out hero) && CanUpSkill(hero);
    }

    public static bool BeRedHeroList()
    {
        foreach (UnitySystemConf.SystemData.HeroInfo hero in UnitySystemConf.SystemData.m_heroInfos.Values)
        {
            if (hero.m_heroID != Data_HeroProperty.MainHeroID && CanUpSkill(hero))
            {
                return true;
            }
        }
        return false;
    }

    // A learned skill (level above 0) can be raised while skill points are left and it is below
    // the player's level.
    private static bool CanUpSkill(UnitySystemConf.SystemData.HeroInfo hero)
    {
        if (UnitySystemConf.SystemData.m_usSkillPoint == 0)
        {
            return false;
        }
        foreach (int lv in hero.m_heroSkills)
        {
            if (lv > 0 && lv < UnitySystemConf.SystemData.m_ucLevel)
            {
                return true;
            }
        }
        return false;
    }
}
