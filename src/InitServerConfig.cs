using System.Collections.Generic;
using System.IO;
using LitJson;
using NetWork;
using UnityEngine;

/// <summary>
/// The version file of the client: its version, the store review flag and the game server list,
/// read from assets/serverlist.json.
/// </summary>
public class InitServerConfig
{
    public static string LocalVersion = "0";
    public static bool bIosReview = false;

    public GameServerConfig serverConfig = new GameServerConfig();

    public void ReUpdateVersion(OnMsgDelegate callback)
    {
        JsonData data = JsonMapper.ToObject(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "serverlist.json")));
        LocalVersion = (string)data["version"];
        bIosReview = (bool)data["ios_review"];
        serverConfig.SetGameServerList(JsonMapper.ToObject<List<GameServerObj>>(data["servers"].ToJson()));
        if (callback != null)
        {
            callback(null);
        }
    }
}
