// Stand-in for Unity's asset loading: WWW (file:// only), AssetBundle (one asset a bundle), Resources, TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes;
        }

        public byte[] bytes { get { return m_Bytes; } }
    }

    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // Holds what the game sets; nothing plays.
    public class AudioSource : Behaviour
    {
        public bool loop;
        public float volume = 1f;
    }

    // The stand-in bundle file holds one asset: its bytes, loaded as a TextAsset.
    public class AssetBundle : Object
    {
        private byte[] m_Bytes;
        private TextAsset m_Text;

        internal AssetBundle(byte[] bytes) { m_Bytes = bytes; }

        public Object Load(string name, Type type)
        {
            if (m_Bytes == null || type != typeof(TextAsset)) return null;
            if (m_Text == null) m_Text = new TextAsset(name, m_Bytes);
            return m_Text;
        }

        // The game unloads with false only: what was loaded from the bundle stays.
        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Bytes = null;
            m_Destroyed = true;
        }
    }

    // A file:// URL is read at once (done when the constructor returns); other URLs, and files that
    // are not there, give no bundle and an error.
    public class WWW
    {
        private byte[] m_Bytes;
        private AssetBundle m_Bundle;

        public WWW(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring(7));
                if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
                if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
            }
            if (m_Bytes == null) error = "cannot read " + url;
        }

        public string error { get; private set; }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Bytes != null) m_Bundle = new AssetBundle(m_Bytes);
                return m_Bundle;
            }
        }

        public void Dispose() { m_Bytes = null; }
    }

    // Reads Resources/PATH.prefab (a prefab, one asset per path) under the assets folder; null when
    // there is none.
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(StandIn.AssetsPath, "Resources", path);
            if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
            {
                GameObject prefab;
                if (s_Prefabs.TryGetValue(file, out prefab) && prefab != null) return prefab;
                if (File.Exists(file + ".prefab"))
                {
                    prefab = Prefab.Parse(File.ReadAllText(file + ".prefab", Encoding.UTF8), path);
                    s_Prefabs[file] = prefab;
                    return prefab;
                }
            }
            return null;
        }

        public static void UnloadUnusedAssets() { }

        internal static void Clear() { s_Prefabs.Clear(); }
    }
}
