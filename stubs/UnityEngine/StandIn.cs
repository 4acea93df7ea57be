// Stand-in for Unity's player loop: the host's (and tests') control of the scene, frames, input and settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // What a component shows in StandIn.Show (NGUI's label and sprite text, for example).
    public interface IShowText
    {
        string ShowText();
    }

    public static class StandIn
    {
        internal static readonly List<GameObject> s_Scene = new List<GameObject>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> s_Delayed = new List<KeyValuePair<Object, double>>();
        private static readonly List<Action> s_Posted = new List<Action>();
        internal static int s_MainThread = -1;

        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;

        public static string PersistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "persistent");

        public static string AssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "assets");

        // Set by a test only: the next payment call of the Java side answers success (once).
        public static bool NextPaymentSucceeds { get; set; }

        // Set by Application.Quit.
        public static bool Quitting { get; internal set; }

        // One frame: time advances one step; queued native answers and other threads' logs are
        // delivered; due delayed destroys; Start of new behaviours; Update; coroutines; OnGUI.
        public static void Frame()
        {
            s_MainThread = Environment.CurrentManagedThreadId;
            Time.s_Frame++;
            Time.s_Time += Time.deltaTime;
            Time.s_RealTime += Time.Step;
            UnityEngine.Input.s_Down = UnityEngine.Input.s_Typed;
            UnityEngine.Input.s_Typed = new HashSet<KeyCode>();
            Application.DeliverPending();
            RunPosted();
            foreach (KeyValuePair<Object, double> d in s_Delayed.ToArray())
            {
                if (Time.s_Time < d.Value - 1e-4) continue;
                s_Delayed.Remove(d);
                if (d.Key) d.Key.DestroyNow();
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.Runnable || b.m_Started) continue;
                b.m_Started = true;
                System.Collections.IEnumerator routine = Messages.Call(b, "Start") as System.Collections.IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Runnable && b.m_Started) Messages.Call(b, "Update");
            }
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy) c.m_Done = true;
                else if (c.m_Frame != Time.s_Frame && c.Ready) c.Step();
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Runnable && b.m_Started) Messages.Call(b, "OnGUI");
            }
            UnityEngine.Input.s_Down.Clear();
        }

        // Frames for that much game time (at 20 frames a second), or until the program quits.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Time.Step - 1e-4);
            for (int i = 0; i < frames && !Quitting; i++) Frame();
        }

        // One typed line: click PATH, press PATH, release PATH, type PATH TEXT, key NAME,
        // wait SECONDS, show, quit. Returns false once the program should stop.
        public static bool Input(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            string arg = words.Length > 1 ? words[1] : "";
            KeyCode key;
            float seconds;
            switch (command)
            {
                case "":
                    break;
                case "click":
                case "press":
                case "release":
                case "type":
                    GameObject target = FindPath(arg, true) ?? FindPath(arg, false);
                    if (target == null) Console.Out.WriteLine("stand-in: no GameObject at '" + arg + "'");
                    else if (command == "type") target.SendMessage("OnTypeText", words.Length > 2 ? words[2] : "");
                    else if (command != "click") target.SendMessage("OnPress", command == "press");
                    else
                    {
                        target.SendMessage("OnPress", true);
                        target.SendMessage("OnPress", false);
                        target.SendMessage("OnClick");
                    }
                    break;
                case "key":
                    if (!Enum.TryParse(arg, true, out key)) goto default;
                    UnityEngine.Input.s_Typed.Add(key);
                    break;
                case "wait":
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) goto default;
                    Run(seconds);
                    break;
                case "show":
                    Console.Out.Write(Show());
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.Out.WriteLine("stand-in: cannot do '" + line.Trim() + "'");
                    break;
            }
            return !Quitting;
        }

        // The active scene tree: one object a line, two spaces of indent a level, its name and the
        // text of its enabled IShowText components in brackets.
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in s_Scene)
            {
                if (go.transform.m_Parent == null) Show(sb, go, 0);
            }
            return sb.ToString();
        }

        private static void Show(StringBuilder sb, GameObject go, int depth)
        {
            if (!go.activeSelf) return;
            sb.Append(' ', depth * 2).Append(go.name);
            foreach (Component c in go.m_Components)
            {
                IShowText shown = c as IShowText;
                Behaviour b = c as Behaviour;
                string text = shown != null && (b == null || b.enabled) ? shown.ShowText() : null;
                if (!string.IsNullOrEmpty(text)) sb.Append(" [").Append(text).Append(']');
            }
            sb.Append('\n');
            foreach (Transform child in go.transform.m_Children)
            {
                Show(sb, child.gameObject, depth + 1);
            }
        }

        // Destroys everything and clears the scene, time, log callbacks, PlayerPrefs cache, prefab
        // cache, keys, queued native answers and the quit and payment flags. The settings Platform,
        // PersistentDataPath and AssetsPath are kept.
        public static void Reset()
        {
            s_MainThread = Environment.CurrentManagedThreadId;
            foreach (GameObject go in s_Scene.ToArray())
            {
                if (go && go.transform.m_Parent == null) go.DestroyNow();
            }
            s_Scene.Clear();
            s_Coroutines.Clear();
            s_Delayed.Clear();
            lock (s_Posted) s_Posted.Clear();
            Application.Reset();
            PlayerPrefs.Clear();
            Resources.Clear();
            Time.s_Time = Time.s_RealTime = 0;
            Time.s_Frame = 0;
            Time.timeScale = 1f;
            UnityEngine.Input.s_Typed.Clear();
            UnityEngine.Input.s_Down.Clear();
            UnityEngine.Random.s_Random = new System.Random(0);
            Quitting = false;
            NextPaymentSucceeds = false;
        }

        internal static void Post(Action action)
        {
            lock (s_Posted) s_Posted.Add(action);
        }

        // Runs what was posted, and what that posts in turn.
        private static void RunPosted()
        {
            while (true)
            {
                Action[] posted;
                lock (s_Posted)
                {
                    posted = s_Posted.ToArray();
                    s_Posted.Clear();
                }
                if (posted.Length == 0) return;
                foreach (Action action in posted)
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        // The live object (active ones first) with a component that has a method of that name.
        internal static GameObject FindReceiver(string methodName)
        {
            foreach (bool active in new[] { true, false })
            {
                foreach (GameObject go in s_Scene)
                {
                    if (go.activeInHierarchy != active) continue;
                    foreach (Component c in go.m_Components)
                    {
                        if (Messages.Has(c, methodName)) return go;
                    }
                }
            }
            return null;
        }

        // A '/'-separated path of names from a root of the scene.
        internal static GameObject FindPath(string path, bool activeOnly)
        {
            string[] names = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            List<Transform> roots = new List<Transform>();
            foreach (GameObject go in s_Scene)
            {
                if (go.transform.m_Parent == null) roots.Add(go.transform);
            }
            return names.Length == 0 ? null : Walk(roots, names, 0, activeOnly);
        }

        private static GameObject Walk(List<Transform> level, string[] names, int i, bool activeOnly)
        {
            foreach (Transform t in level)
            {
                if (t.name != names[i] || (activeOnly && !t.gameObject.activeSelf)) continue;
                if (i == names.Length - 1) return t.gameObject;
                GameObject found = Walk(t.m_Children, names, i + 1, activeOnly);
                if (found != null) return found;
            }
            return null;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in s_Scene.ToArray())
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
                }
            }
            return all;
        }
    }
}
