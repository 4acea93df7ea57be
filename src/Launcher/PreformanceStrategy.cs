/*
 * Keeps the chosen performance level, High by default, and the device identifier in one lazily
 * created instance. The identifier stays empty until Init reads it from SystemInfo.
 */
using UnityEngine;

// The device's performance level, which decides how much effect detail the game loads.
public class PreformanceStrategy
{
    public enum PreformanceLv
    {
        Low,
        Middle,
        High,
    }

    private static PreformanceStrategy s_Instance;
    public PreformanceLv customPreformanceLv = PreformanceLv.High;
    public string deviceUniqueIdentifier = string.Empty;

    public static PreformanceStrategy Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new PreformanceStrategy();
            }
            return s_Instance;
        }
    }

    public void Init()
    {
        deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
    }
}
