public enum Enum_PrefabName
{
    GetItemSimple,
    UI_CityMain,
    UI_HeroHead2,
    UI_HeromainShowCrit2,
    UI_HeromainShowText,
    UI_HeromainShowTextFailure,
    UI_ItemIcon,
    UI_LoginServer,
    UI_PVPPlayerInt,
    UI_PlayerIcon,
    UI_RechargeInfo,
    UI_RechargeVip,
    UI_ShowSkillName,
}
