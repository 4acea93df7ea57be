// Stand-in for Unity's GameObject: a node of the scene tree holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_WasActive;
        internal readonly bool m_IsAsset;
        private readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        // An asset (a prefab) is not in the scene, and its behaviours are never woken.
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset)
            {
                StandIn.s_Scene.Add(this);
                m_WasActive = true;
            }
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Refresh();
        }

        // Wakes (Awake, OnEnable) or puts to sleep (OnDisable, coroutines stopped) the behaviours of
        // this subtree whose activeInHierarchy changed since the last look.
        internal void Refresh()
        {
            if (m_Destroyed || m_IsAsset) return;
            bool now = activeInHierarchy;
            if (now != m_WasActive)
            {
                m_WasActive = now;
                foreach (Component c in m_Components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null) continue;
                    if (now) b.Wake();
                    else b.Sleep(true);
                }
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour) ((MonoBehaviour)c).Wake();
            return c;
        }

        public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
            {
                if (c.GetType().Name == type) return c;
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T) found.Add((T)c);
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) where T : Component
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        // This object first, then its subtree depth-first; inactive objects only when asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : Component
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.m_Transform.m_Children)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        // Calls the method of that name (with the value when it takes one) on every component.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in m_Components.ToArray())
            {
                // No error is logged when no component has the method, unlike Unity's SendMessage,
                // whose default option requires a receiver and logs an error otherwise.
                if (!c.m_Destroyed) Messages.Send(c, methodName, value);
            }
        }

        // A name with '/' is a path from a root; otherwise any active object of that name.
        public static GameObject Find(string name)
        {
            if (name.Contains("/")) return StandIn.FindPath(name, true);
            foreach (GameObject go in StandIn.s_Scene)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries simply gives null here, whereas Unity throws when the
            // tag is not defined in its tag list.
            foreach (GameObject go in StandIn.s_Scene)
            {
                if (go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }

        internal override void DestroyNow()
        {
            Transform parent = m_Transform.m_Parent;
            if (parent != null) parent.m_Children.Remove(m_Transform);
            Kill();
        }

        private void Kill()
        {
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.gameObject.Kill();
            }
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour) ((MonoBehaviour)c).Die();
                c.m_Destroyed = true;
            }
            m_Destroyed = true;
            StandIn.s_Scene.Remove(this);
        }
    }
}
