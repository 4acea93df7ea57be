/// <summary>
/// The publishing platform a login comes from. Declared in the global namespace, so it is found
/// before System.PlatformID, which files see only through `using System`.
/// </summary>
public enum PlatformID
{
    PlatformID_Edit = 0,
    PlatformID_Galaxy = 1,
}
