// Stand-in for Unity's UnityEngine.Object: fake null after Destroy, Destroy, Instantiate, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        private string m_Name = "";

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        // A destroyed object compares equal to null, as Unity's do.
        private static bool IsNull(Object o)
        {
            return (object)o == null || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        // With a delay the object goes in the frame at least t seconds of game time later.
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
            if (go != null && go.m_IsAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            if (t > 0f)
            {
                StandIn.s_Delayed.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
                return;
            }
            // Destruction happens at once here, whereas Unity's Destroy with no delay only marks
            // the object and removes it after the current Update loop, before rendering.
            obj.DestroyNow();
        }

        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in StandIn.s_Scene)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) return go;
                foreach (Component c in go.m_Components)
                {
                    if (type.IsInstanceOfType(c)) return c;
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }

        public static Object Instantiate(Object original) { return Copy(original, null); }

        /// <summary>
        /// The rotation argument is ignored and the position becomes the local position of the
        /// unparented copy, whereas Unity also applies the rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Copy(original, position); }

        // Copies the whole GameObject tree of original (the game instantiates GameObjects only) into the
        // scene, then points references to objects of the original tree at their copies; Awake runs last.
        private static Object Copy(Object original, Vector3? position)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            // A Component passed as original fails this cast here, whereas Unity clones that
            // component's whole GameObject and returns the copied component.
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, null, map);
            foreach (Object copy in map.Values)
            {
                if (copy is Component && !(copy is Transform)) Remap(copy, map);
            }
            root.name = source.name + "(Clone)";
            if (position.HasValue) root.transform.localPosition = position.Value;
            root.Refresh();
            return root;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            go.m_WasActive = false;
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.tag = source.tag;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            if (parent != null) go.transform.Link(parent);
            map[source] = go;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform)
                {
                    map[c] = go.transform;
                    continue;
                }
                // MemberwiseClone copies every field, including private fields that Unity would
                // not serialize, whereas Unity's Instantiate carries over only serialized fields.
                Component k = (Component)c.MemberwiseClone();
                k.m_GameObject = go;
                if (k is MonoBehaviour) ((MonoBehaviour)k).ResetCopy();
                go.m_Components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        // References into the original tree point at the copies; collections get their own copy;
        // delegates are not copied (Unity does not serialize them).
        private static void Remap(Object copy, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = copy.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    object v = f.GetValue(copy);
                    Object o = v as Object;
                    if (v is Delegate) f.SetValue(copy, null);
                    else if ((object)o != null) { if (map.ContainsKey(o)) f.SetValue(copy, map[o]); }
                    else if (v is IEnumerable && !(v is string)) f.SetValue(copy, CopyCollection(v, map));
                }
            }
        }

        private static object CopyCollection(object v, Dictionary<Object, Object> map)
        {
            Type type = v.GetType();
            object copy;
            try
            {
                copy = type.IsArray ? ((Array)v).Clone() : Activator.CreateInstance(type, v);
            }
            catch (Exception)
            {
                return v;
            }
            Type item = type.IsArray ? type.GetElementType() : (type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object));
            IList list = copy as IList;
            if (list == null || item.IsValueType) return copy;
            for (int i = 0; i < list.Count; i++)
            {
                Object o = list[i] as Object;
                if (o != null && map.ContainsKey(o)) list[i] = map[o];
            }
            return copy;
        }
    }
}
