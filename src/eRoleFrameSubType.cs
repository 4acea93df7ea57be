/// <summary>
/// Its only member, Type_Suit, is 0, which default also gives.
/// </summary>
public enum eRoleFrameSubType
{
    Type_Suit,
}
