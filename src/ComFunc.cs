using UnityEngine;

/// <summary>
/// Calls into the Android side of the game.
/// </summary>
public class ComFunc
{
    private static AndroidJavaObject s_Activity;

    /// <summary>
    /// The game's Android activity.
    /// </summary>
    public static AndroidJavaObject InstanceActivity
    {
        get
        {
            if (s_Activity == null)
            {
                s_Activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            }
            return s_Activity;
        }
    }

    /// <summary>
    /// Restarts the application.
    /// </summary>
    public static void PluginReStart()
    {
        InstanceActivity.Call("PluginReStart");
    }
}
