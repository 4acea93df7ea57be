/// <summary>
/// Scene kinds, numbered from none as 0 through ShopScene as 6.
/// </summary>
public enum SceneType
{
    none,
    test,
    mainCity,
    battle,
    newbieBattle,
    BarScene,
    ShopScene,
}
