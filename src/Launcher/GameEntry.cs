/*
 * Starts the game by setting up resource paths in Awake, then starting the UI, performance
 * settings and a loading circle in Start. A coroutine then downloads a bundle, loads an assembly
 * from its text asset's bytes, and calls GameMain.StartUp through reflection.
 */
using System.Collections;
using UnityEngine;
using System.Reflection;

public class GameEntry : MonoBehaviour
{
    void Awake()
    {
        ResPathMgr.Init();
    }

    void Start()
    {
        GUIRoot.Instance.InitUIRoot();
        PreformanceStrategy.Instance.Init();
        UICircle.Instance.ShowCircle();
        StartCoroutine(LoadGameAll());
    }

    IEnumerator LoadGameAll()
    {
        yield return new WaitForSeconds(0.05f);
        UICircle.Instance.ShowCircleLateForAndroid();
        string strUrl = ResPathMgr.GetRemoteAssetPath("Any/android/", "DragonClient.unity3d", false);
        Debug.LogWarning("LoadGameAll URL: " + strUrl);
        WWW www = new WWW(strUrl);
        yield return www;
        // On a download error the coroutine stops here, so GameMain never starts and the loading
        // circle is left as is.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("LoadGameAll error: " + www.error);
            yield break;
        }
        TextAsset txtAsset = www.assetBundle.Load("DragonClient", typeof(TextAsset)) as TextAsset;
        Assembly assembly = Assembly.Load(txtAsset.bytes);
        System.Type gameMain = assembly.GetType("GameMain");
        object objGameMain = System.Activator.CreateInstance(gameMain);
        MethodInfo mInfo = gameMain.GetMethod("StartUp");
        mInfo.Invoke(objGameMain, null);
        // Unload(false) releases the bundle but keeps the assets already loaded from it.
        www.assetBundle.Unload(false);
        www.Dispose();
    }
}
