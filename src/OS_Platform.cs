/// <summary>
/// Platform codes: Windows is zero and Android is one.
/// </summary>
public enum OS_Platform
{
    OSPlatform_Windows = 0,
    OSPlatform_Android = 1,
}
