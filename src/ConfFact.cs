using System.IO;
using System.Text;
using UnityEngine;

// Config tables are stand-in bundles under <streamingAssets>/Config, each holding the table text.
public static class ConfFact
{
    public static void ReqConf(string bundle, ResMgr.Resource.OnReqBytesCallback callback)
    {
        string path = Path.Combine(Application.streamingAssetsPath, "Config", bundle);
        if (!File.Exists(path))
        {
            Debug.LogError("error:config table[" + bundle + "] not found at " + path);
            return;
        }
        callback(File.ReadAllText(path, Encoding.UTF8));
    }
}
