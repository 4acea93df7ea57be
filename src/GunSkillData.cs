/// <summary>
/// The player's guns: levels from the role data (SystemData.m_dicGunLevel, 0 or none for a gun not
/// owned), names and skills from the gun table.
/// </summary>
public class GunSkillData
{
    // BuyPrice type of the gold a gun level-up costs, by the gun's current level.
    private const int GunUpPriceType = 3;
    private static GunSkillData s_Instance;

    public static GunSkillData GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new GunSkillData();
        }
        return s_Instance;
    }

    public int GetGunLvByID(int gunID)
    {
        int lv;
        UnitySystemConf.SystemData.m_dicGunLevel.TryGetValue(gunID, out lv);
        return lv;
    }

    // The gun's name is the name of its skill.
    public string GetGunNameByID(int gunID)
    {
        return CData_Skill.GetInstance().GetValue_BySkillID(CData_Gunskill.GetInstance().GetValue_ByGunID(gunID).m_GunskillID).m_SkillName;
    }

    /// <summary>
    /// 0: the gun can be levelled up; 1: not owned; 2: no price for its level (top level);
    /// 3: not enough gold.
    /// </summary>
    public int IsGunCanUp(int gunID)
    {
        int lv = GetGunLvByID(gunID);
        if (lv <= 0)
        {
            return 1;
        }
        int gold = CTools.Instance().GetMoneyByTypeAndBuyCount(GunUpPriceType, lv);
        if (gold <= 0)
        {
            return 2;
        }
        return UnitySystemConf.SystemData.m_uiGold >= gold ? 0 : 3;
    }

    // The damage bonus is the gun's per-level percent (ParameterConfig "GunHurt_<id>") times its level.
    public string GetGunHurtDespByIDAndGunLv(int gunID, int gunLv)
    {
        int percent = 0;
        CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GunHurt_" + gunID);
        if (!vPara.GetError())
        {
            percent = int.Parse(vPara.m_Value);
        }
        return DataHelper.LanguageFormat("GunHurtDesp", (percent * gunLv).ToString());
    }
}
