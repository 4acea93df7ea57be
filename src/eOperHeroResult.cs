/// <summary>
/// Its only member, OHR_ERROR, is 0, which default(eOperHeroResult) also gives.
/// </summary>
public enum eOperHeroResult
{
    OHR_ERROR,
}
