/// <summary>
/// An enum with one member, expSucceed, whose value is 0.
/// </summary>
public enum SHARE_TYPE
{
    expSucceed,
}
