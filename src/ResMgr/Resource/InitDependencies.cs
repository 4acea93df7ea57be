using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ResMgr.Resource
{
    /// <summary>
    /// The assets each effect needs loaded before it, read once from Resources/EffDepends.txt: one
    /// effect a line, its name then its dependencies, tab separated. No file means no dependencies.
    /// </summary>
    public class InitDependencies
    {
        private static InitDependencies s_Instance;
        private Dictionary<string, string[]> m_EffDepends = new Dictionary<string, string[]>();

        public static InitDependencies Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new InitDependencies();
                }
                return s_Instance;
            }
        }

        private InitDependencies()
        {
            TextAsset text = Resources.Load("EffDepends", typeof(TextAsset)) as TextAsset;
            if (text == null)
            {
                return;
            }
            foreach (string line in text.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cells = line.Split('\t');
                m_EffDepends[cells[0]] = cells.Skip(1).ToArray();
            }
        }

        public string[] GetEffDepends(string strFile)
        {
            string[] depends;
            m_EffDepends.TryGetValue(strFile, out depends);
            return depends;
        }
    }
}
