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

        public string text { get { return Utf8(m_Bytes); } }

        // UTF-8 without a byte order mark.
        internal static string Utf8(byte[] bytes)
        {
            int bom = bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(bytes, bom, bytes.Length - bom);
        }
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

    // The stand-in bundle file holds one asset: its bytes, either any data (loaded as a TextAsset)
    // or prefab text (loaded as a GameObject).
    public class AssetBundle : Object
    {
        private byte[] m_Bytes;
        private TextAsset m_Text;
        private GameObject m_Prefab;

        internal AssetBundle(byte[] bytes) { m_Bytes = bytes; }

        public Object Load(string name) { return Load(name, typeof(GameObject)); }

        public Object Load(string name, Type type)
        {
            if (m_Bytes == null) return null;
            if (type == typeof(TextAsset))
            {
                if (m_Text == null) m_Text = new TextAsset(name, m_Bytes);
                return m_Text;
            }
            if (type != typeof(GameObject) && type != typeof(Object)) return null;
            if (m_Prefab == null) m_Prefab = Prefab.Parse(TextAsset.Utf8(m_Bytes), name);
            return m_Prefab;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                if (m_Text != null) m_Text.DestroyNow();
                if (m_Prefab != null) m_Prefab.DestroyNow();
            }
            m_Bytes = null;
            m_Destroyed = true;
        }
    }

    // A file:// URL is read at once (isDone is true when the constructor returns); other URLs fail.
    public class WWW : IDisposable
    {
        private byte[] m_Bytes;
        private AssetBundle m_Bundle;

        public WWW(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring(7));
                if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
                try
                {
                    m_Bytes = File.ReadAllBytes(path);
                }
                catch (Exception)
                {
                    error = "Couldn't open file " + path;
                }
            }
            else
            {
                error = "The stand-in serves only file:// URLs: " + url;
            }
            isDone = true;
        }

        public bool isDone { get; private set; }

        public string error { get; private set; }

        public byte[] bytes { get { return m_Bytes; } }

        public string text { get { return m_Bytes == null ? "" : TextAsset.Utf8(m_Bytes); } }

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

    // Reads Resources/PATH.prefab (a prefab, one asset per path), else PATH.txt or PATH.bytes (a
    // TextAsset), under the assets folder; null when there is none.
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
            if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
            foreach (string ext in new[] { ".txt", ".bytes" })
            {
                if (File.Exists(file + ext)) return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file + ext));
            }
            return null;
        }

        public static void UnloadUnusedAssets() { }

        internal static void Clear() { s_Prefabs.Clear(); }
    }
}
