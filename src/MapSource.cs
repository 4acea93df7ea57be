/// <summary>
/// Where the world map was entered from.
/// </summary>
public enum MapSource
{
    mainCity,
}
