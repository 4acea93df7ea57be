// Stand-in for Unity's Time (a fixed step per frame), Input, Screen and SystemInfo.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal const float Step = 0.05f;
        internal static double s_Time;
        internal static double s_RealTime;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get { return Step * timeScale; } }

        public static float time { get { return (float)s_Time; } }

        public static float realtimeSinceStartup { get { return (float)s_RealTime; } }

        internal static int s_Frame;
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    // A key typed to the host (StandIn.Input "key NAME") is down during the next frame.
    public static class Input
    {
        internal static HashSet<KeyCode> s_Typed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }

        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandIn Device"; } }

        public static string deviceUniqueIdentifier { get { return "standin-device-0001"; } }
    }
}
