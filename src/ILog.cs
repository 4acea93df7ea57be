using UnityEngine;

/// <summary>
/// The game's own log.
/// </summary>
public class ILog
{
    public static void Warn(string text)
    {
        System.Console.WriteLine("[ILog] " + text);
    }

    public static void Error(string text)
    {
        Debug.LogError(text);
    }
}
