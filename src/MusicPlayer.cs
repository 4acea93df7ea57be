using UnityEngine;

/// <summary>
/// Music and sounds are GameObjects named after the sound with an AudioSource; nothing plays, so a
/// sound that destroys itself when done is gone at once.
/// </summary>
public class MusicPlayer
{
    public enum MuscicType
    {
        MT_ENTERCITY_LEVEL1,
        MT_RECONNECT,
    }

    private static GameObject s_GameMusic;

    public static GameObject StartPlayMusic(string strName, bool bLoop, float fVolume, bool bAutoDestory)
    {
        GameObject go = new GameObject(strName);
        AudioSource source = go.AddComponent<AudioSource>();
        source.loop = bLoop;
        source.volume = fVolume;
        if (bAutoDestory && !bLoop)
        {
            Object.Destroy(go);
        }
        return go;
    }

    public static void DestoryMusic(GameObject go)
    {
        Object.Destroy(go);
    }

    /// <summary>
    /// The background music: replaces the one playing and loops.
    /// </summary>
    public static void PlayGameMusic(MuscicType type)
    {
        Object.Destroy(s_GameMusic);
        s_GameMusic = StartPlayMusic(GetGameMusicName(type), true, 1.0f, false);
    }

    public static string GetGameMusicName(MuscicType type)
    {
        string strResName = string.Empty;
        switch (type)
        {
            case MuscicType.MT_ENTERCITY_LEVEL1:
                strResName = "Sounds/Music/maincity";
                break;
            case MuscicType.MT_RECONNECT:
                strResName = "Sounds/Music/reconnect";
                break;
        }
        return strResName;
    }
}
