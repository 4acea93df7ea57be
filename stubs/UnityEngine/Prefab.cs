// Stand-in for Unity's prefab assets: a GameObject tree built from prefab text, outside the scene.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    // Prefab text: one GameObject a line, two spaces of indent a level, `Name : Component, Component`
    // (component classes by simple name; Transform is implicit).
    internal static class Prefab
    {
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static GameObject Parse(string text, string source)
        {
            Assembly caller = CallerAssembly();
            List<GameObject> path = new List<GameObject>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.TrimEnd();
                if (line.Length == 0) continue;
                string body = line.TrimStart(' ');
                int depth = Math.Min((line.Length - body.Length) / 2, path.Count);
                if (depth == 0 && path.Count > 0)
                {
                    Debug.LogError("Prefab " + source + ": a second root, '" + body + "', is left out.");
                    continue;
                }
                int colon = body.IndexOf(" : ", StringComparison.Ordinal);
                GameObject go = new GameObject((colon < 0 ? body : body.Substring(0, colon)).Trim(), true);
                if (depth > 0) go.transform.Link(path[depth - 1].transform);
                path.RemoveRange(depth, path.Count - depth);
                path.Add(go);
                if (colon < 0) continue;
                foreach (string part in body.Substring(colon + 3).Split(','))
                {
                    Type type = FindType(part.Trim(), caller);
                    if (type == null) Debug.LogError("Prefab " + source + ": no component class '" + part.Trim() + "'.");
                    else if (type != typeof(Transform)) go.AddComponent(type);
                }
            }
            if (path.Count == 0) return null;
            Bind(path[0]);
            return path[0];
        }

        // The game's assembly may be loaded twice (once from bytes): its prefabs use the copy that asks.
        private static Assembly CallerAssembly()
        {
            foreach (StackFrame frame in new StackTrace(2).GetFrames())
            {
                MethodBase m = frame.GetMethod();
                if (m != null && m.DeclaringType != null && m.DeclaringType.Assembly != typeof(Prefab).Assembly) return m.DeclaringType.Assembly;
            }
            return null;
        }

        private static Type FindType(string name, Assembly caller)
        {
            string key = (caller == null ? "" : caller.FullName + caller.GetHashCode()) + ":" + name;
            Type found;
            if (s_Types.TryGetValue(key, out found)) return found;
            List<Assembly> assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            if (caller != null)
            {
                assemblies.Insert(0, caller);
                foreach (AssemblyName reference in caller.GetReferencedAssemblies())
                {
                    assemblies.Add(Assembly.Load(reference));
                }
            }
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                found = Array.Find(types, t => t != null && t.Name == name && typeof(Component).IsAssignableFrom(t));
                if (found != null) break;
            }
            if (found != null) s_Types[key] = found;
            return found;
        }

        // Sets each still-null field m_X (GameObject or Component type) of each component to the
        // descendant named X, or that descendant's component of the field's type (depth-first).
        private static void Bind(GameObject go)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Component c in go.m_Components)
            {
                for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        bool reference = f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType);
                        // Unity fills no field by its name; a Unity prefab's references come from
                        // its serialized data, so this naming rule exists only here.
                        if (!reference || !f.Name.StartsWith("m_") || f.Name.Length < 3 || f.GetValue(c) != null) continue;
                        Object found = Search(go.transform, f.Name.Substring(2), f.FieldType);
                        if (found != null) f.SetValue(c, found);
                    }
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                Bind(child.gameObject);
            }
        }

        private static Object Search(Transform parent, string name, Type type)
        {
            foreach (Transform child in parent.m_Children)
            {
                if (child.name == name)
                {
                    Object found = type == typeof(GameObject) ? child.gameObject : child.gameObject.GetComponent(type);
                    if (found != null) return found;
                }
                Object deeper = Search(child, name, type);
                if (deeper != null) return deeper;
            }
            return null;
        }
    }
}
