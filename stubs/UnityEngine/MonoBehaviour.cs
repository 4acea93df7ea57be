// Stand-in for Unity's MonoBehaviour: messages called by name, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        private bool m_Live;

        // Runs the routine up to its first yield now; the rest in later frames (see StandIn.Frame).
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            StandIn.s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in StandIn.s_Coroutines)
            {
                if (c.m_Owner == this) c.m_Done = true;
            }
        }

        internal bool Runnable
        {
            get { return !m_Destroyed && m_Awoken && enabled && gameObject.activeInHierarchy; }
        }

        internal void Wake()
        {
            if (m_Destroyed || gameObject.m_IsAsset || !gameObject.activeInHierarchy) return;
            if (!m_Awoken)
            {
                m_Awoken = true;
                Messages.Call(this, "Awake");
            }
            if (enabled && !m_Live && !m_Destroyed && gameObject.activeInHierarchy)
            {
                m_Live = true;
                Messages.Call(this, "OnEnable");
            }
        }

        internal void Sleep(bool stopCoroutines)
        {
            if (m_Live)
            {
                m_Live = false;
                Messages.Call(this, "OnDisable");
            }
            if (stopCoroutines) StopAllCoroutines();
        }

        internal void Die()
        {
            Sleep(true);
            if (m_Awoken) Messages.Call(this, "OnDestroy");
        }

        internal void ResetCopy()
        {
            m_Awoken = m_Started = m_Live = false;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour m_Owner;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private object m_WaitFor;
        private double m_WaitUntil = double.MinValue;
        internal bool m_Done;
        internal int m_Frame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                Coroutine other = m_WaitFor as Coroutine;
                return (other == null || other.m_Done) && Time.s_Time >= m_WaitUntil - 1e-4;
            }
        }

        // A yielded IEnumerator runs nested, to its end, before the outer routine goes on.
        internal void Step()
        {
            m_Frame = Time.s_Frame;
            m_WaitFor = null;
            m_WaitUntil = double.MinValue;
            while (m_Stack.Count > 0)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    m_Stack.Push((IEnumerator)y);
                    continue;
                }
                if (y is WaitForSeconds) m_WaitUntil = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                else m_WaitFor = y;
                return;
            }
            m_Done = true;
        }
    }

    /// <summary>
    /// WaitForSeconds here derives only from object, whereas Unity's derives from YieldInstruction.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    // Finds a behaviour's method by name (any access, most derived class first) and calls it,
    // logging what it throws, as Unity does.
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

        private static MethodInfo Find(Type type, string name)
        {
            (Type, string) key = (type, name);
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == name && !m.IsAbstract && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_Cache[key] = found;
            return found;
        }

        internal static bool Has(Component target, string name)
        {
            return Find(target.GetType(), name) != null;
        }

        // A lifecycle message: a method without parameters; its result (Start may be a coroutine).
        internal static object Call(Component target, string name)
        {
            MethodInfo m = Find(target.GetType(), name);
            return m == null || m.GetParameters().Length != 0 ? null : Invoke(m, target, null);
        }

        internal static void Send(Component target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m != null) Invoke(m, target, m.GetParameters().Length == 0 ? null : new object[] { value });
        }

        private static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }
}
