/// <summary>
/// Names the button and item pickup sounds; BtnMusic_back is the default.
/// </summary>
public enum BtnMusicType
{
    BtnMusic_back,
    BtnMusic_Press,
    Music_GetItem,
}
