/// <summary>
/// The counted achievements, as indexes into SystemData.achievesInfo.
/// </summary>
public enum EAchieveType
{
    cdsy,
    cjgd,
    xhdnd,
    zyrhl,
}
