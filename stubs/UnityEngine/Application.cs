// Stand-in for Unity's Application and Debug: settings from StandIn, the log to the console and the log callbacks.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        Android,
    }

    public enum LogType
    {
        Error,
        Warning,
        Log,
        Exception,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static readonly List<LogCallback> s_LogCallbacks = new List<LogCallback>();
        private static readonly List<Action> s_Pending = new List<Action>();
        [ThreadStatic] private static bool s_InCallback;

        public static RuntimePlatform platform { get { return StandIn.Platform; } }

        /// <summary>
        /// Always true in this stub, whereas Unity gives false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(StandIn.PersistentDataPath);
                return StandIn.PersistentDataPath;
            }
        }

        public static string streamingAssetsPath { get { return StandIn.AssetsPath; } }

        /// <summary>
        /// In this stub Quit only sets StandIn.Quitting and the process keeps running, while Unity
        /// closes a player build and ignores Quit in the editor.
        /// </summary>
        public static void Quit() { StandIn.Quitting = true; }

        // Unlike Unity's single handler, callbacks add up (a test collects the log beside the game's
        // own callback); null clears them.
        public static void RegisterLogCallback(LogCallback handler)
        {
            lock (s_LogCallbacks)
            {
                if (handler == null) s_LogCallbacks.Clear();
                else s_LogCallbacks.Add(handler);
            }
        }

        // Callbacks run on the main thread (the one running frames): a log from another thread
        // reaches them at the next frame. A log written inside a callback reaches only the console.
        internal static void Deliver(string condition, string stackTrace, LogType type)
        {
            if (StandIn.s_MainThread != -1 && Environment.CurrentManagedThreadId != StandIn.s_MainThread)
            {
                lock (s_Pending) s_Pending.Add(() => Deliver(condition, stackTrace, type));
                return;
            }
            if (s_InCallback) return;
            LogCallback[] callbacks;
            lock (s_LogCallbacks) callbacks = s_LogCallbacks.ToArray();
            s_InCallback = true;
            try
            {
                foreach (LogCallback callback in callbacks)
                {
                    try
                    {
                        callback(condition, stackTrace, type);
                    }
                    catch (Exception e)
                    {
                        Console.Out.WriteLine("[Exception] in a log callback: " + e);
                    }
                }
            }
            finally
            {
                s_InCallback = false;
            }
        }

        internal static void DeliverPending()
        {
            Action[] pending;
            lock (s_Pending)
            {
                pending = s_Pending.ToArray();
                s_Pending.Clear();
            }
            foreach (Action deliver in pending) deliver();
        }

        internal static void Reset()
        {
            lock (s_LogCallbacks) s_LogCallbacks.Clear();
            lock (s_Pending) s_Pending.Clear();
        }

        internal static bool HasCallbacks
        {
            get { lock (s_LogCallbacks) return s_LogCallbacks.Count > 0; }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, null); }

        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }

        public static void LogError(object message) { Write(LogType.Error, message, null); }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        private static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            // Writes to the process console, whereas Unity sends log text to its Console window or
            // the player log.
            Console.Out.WriteLine("[" + type + "] " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
            if (stackTrace == null) stackTrace = Application.HasCallbacks ? new System.Diagnostics.StackTrace(2).ToString() : "";
            Application.Deliver(text, stackTrace, type);
        }
    }
}
