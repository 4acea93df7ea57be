/// <summary>
/// Result codes for a battle end; zero is OK.
/// </summary>
public enum Enum_BattleOverRet
{
    BattleOverRet_OK = 0,
    BattleOverRet_UploadReplay = 1,
}
