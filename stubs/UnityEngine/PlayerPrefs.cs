// Stand-in for Unity's PlayerPrefs: kept in the plain text file PlayerPrefs.txt under persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // One entry a line: kind (s or i), tab, key, tab, value; tab, newline and backslash escaped.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only strings and ints are stored; unlike Unity, there are no float values and no
        /// DeleteKey, DeleteAll or public Save.
        /// </summary>
        private static Dictionary<string, object> s_Prefs;
        private static string s_File;

        private static Dictionary<string, object> Prefs
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (s_Prefs != null && s_File == file) return s_Prefs;
                s_File = file;
                s_Prefs = new Dictionary<string, object>();
                if (!File.Exists(file)) return s_Prefs;
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string[] cells = line.Split('\t');
                    if (cells.Length != 3) continue;
                    string key = Unescape(cells[1]);
                    string value = Unescape(cells[2]);
                    if (cells[0] == "i") s_Prefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
                    else s_Prefs[key] = value;
                }
                return s_Prefs;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        private static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Prefs)
            {
                string kind = kv.Value is int ? "i" : "s";
                string value = kv.Value is int ? ((int)kv.Value).ToString(CultureInfo.InvariantCulture) : (string)kv.Value;
                sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(s_File, sb.ToString(), Encoding.UTF8);
        }

        internal static void Clear() { s_Prefs = null; }

        /// <summary>
        /// Every Set rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save is called or the application quits.
        /// </summary>
        private static void Set(string key, object value)
        {
            Prefs[key] = value;
            Save();
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : (c == 'n' ? '\n' : (c == 'r' ? '\r' : c));
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
