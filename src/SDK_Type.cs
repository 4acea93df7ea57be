/// <summary>
/// SDKs that log in with an account and token of their own (GameBaseAll.SDKLogin). Their values lie
/// past the login kinds 1-4 of SdkConector.g_nSDKType, which log in by name.
/// </summary>
public enum SDK_Type
{
    SDK_UC = 5,
    SDK_JY = 6,
}
