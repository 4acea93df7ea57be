/// <summary>
/// Switches the game between its scenes. The scenes themselves are not part of this code: a switch
/// records the scene and calls back.
/// </summary>
public class UISceneLoading
{
    public static UISceneLoading Instance = new UISceneLoading();
    public SceneType m_SceneType = SceneType.none;

    public delegate void OnLoadSceneComplete(SceneType type);

    public SceneType BarScene
    {
        get { return SceneType.BarScene; }
    }

    public void StartLoadScene(SceneType type, bool bShowLoading, OnLoadSceneComplete callback)
    {
        m_SceneType = type;
        if (callback != null)
        {
            callback(type);
        }
    }
}
