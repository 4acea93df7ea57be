using System.IO;
using UnityEngine;
using LitJson;

// Where the game's assets are fetched from: the base URL comes from the settings file (assets/settings.json);
// with none set, the assets folder next to the program.
public class ResPathMgr
{
    public static JsonData Settings;
    private static string s_strRemoteBase;

    public static void Init()
    {
        string path = Path.Combine(Application.streamingAssetsPath, "settings.json");
        Settings = JsonMapper.ToObject(File.Exists(path) ? File.ReadAllText(path) : "{}");
        s_strRemoteBase = Settings.Keys.Contains("RemoteAssetUrl") ? (string)Settings["RemoteAssetUrl"] : string.Empty;
        if (string.IsNullOrEmpty(s_strRemoteBase))
        {
            s_strRemoteBase = "file://" + Application.streamingAssetsPath.Replace('\\', '/') + "/";
        }
    }

    public static string GetRemoteAssetPath(string folder, string file, bool bNoCache)
    {
        return s_strRemoteBase + folder + file;
    }
}
