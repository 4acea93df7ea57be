/// <summary>
/// PlayerPrefs keys.
/// </summary>
public class JsonHashIDs
{
    /// <summary>
    /// Each value repeats its name, and renaming a value changes the stored key, so settings saved
    /// under the old string are no longer found.
    /// </summary>
    public const string DebugLog = "DebugLog";
    public const string AccoundID = "AccoundID";
    public const string ServerID = "ServerID";
    public const string MyServerID = "MyServerID";
    public const string ArcSdkAdjustKey = "ArcSdkAdjustKey";
    public const string WelcomeSound = "WelcomeSound";
    public const string HasShootNum = "HasShootNum";
    public const string BarTip = "BarTip";
    public const string RechargeLvGiftCalTime = "RechargeLvGiftCalTime";
    public const string RechargeLvGiftBuyFlag = "RechargeLvGiftBuyFlag";
}
