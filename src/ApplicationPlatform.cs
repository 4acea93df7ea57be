/// <summary>
/// Lists the app platforms; IPHONE is its only value.
/// </summary>
public enum ApplicationPlatform
{
    IPHONE,
}
