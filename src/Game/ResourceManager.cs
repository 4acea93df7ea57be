using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr.Resource;

namespace Game
{
    /// <summary>
    /// Starts the load tasks and keeps what they loaded (effects and their dependencies) by name.
    /// </summary>
    public class ResourceManager
    {
        private static ResourceManager s_Instance;
        private Dictionary<string, UnityEngine.Object> m_ResObjs = new Dictionary<string, UnityEngine.Object>();

        public static ResourceManager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new ResourceManager();
                }
                return s_Instance;
            }
        }

        public void AddTaskLoad(string strFile, Action<UnityEngine.Object> actions)
        {
            ResourceLoadTask.ParseData(strFile, UFResUseType.UFRS_CacheResourceAB, actions);
        }

        /// <summary>
        /// The loaded object of this name; when there is none yet and bLoad is set, it is loaded first.
        /// </summary>
        public UnityEngine.Object TryGetResObj(string strFile, Action<UnityEngine.Object> actions, Action<UnityEngine.Object> failBack, bool bAutoDestory, bool bLoad, UFResUseType resUseType)
        {
            UnityEngine.Object obj;
            if ((!m_ResObjs.TryGetValue(strFile, out obj) || obj == null) && bLoad)
            {
                ResourceLoadTask.ParseData(strFile, resUseType, actions, failBack, bAutoDestory);
                m_ResObjs.TryGetValue(strFile, out obj);
            }
            return obj;
        }

        /// <summary>
        /// Trims an effect on the low performance level, as a load does; strNode names the child to
        /// trim, empty for the object itself.
        /// </summary>
        public void FilterGameObject(GameObject go, string strNode = "")
        {
            if (PreformanceStrategy.Instance.customPreformanceLv <= PreformanceStrategy.PreformanceLv.Low)
            {
                EffUtil.FilterNode(string.IsNullOrEmpty(strNode) ? go : go.transform.FindChild(strNode).gameObject);
            }
        }

        /// <summary>
        /// Loads each dependency of an asset from the Resources folder, reporting each one.
        /// </summary>
        public void OnABDependencies(string strFile, Action<UnityEngine.Object> onComplete, Action<object> onFail)
        {
            foreach (string depend in InitDependencies.Instance.GetEffDepends(strFile))
            {
                UnityEngine.Object obj = Resources.Load(depend);
                if (obj != null)
                {
                    onComplete(obj);
                }
                else
                {
                    onFail(depend);
                }
            }
        }

        public void OnABDependComplete(UnityEngine.Object go)
        {
            m_ResObjs[go.name] = go;
        }

        public void LoadComplete(UnityEngine.Object go)
        {
            m_ResObjs[go.name] = go;
        }

        /// <summary>
        /// Nothing is kept for a failed load.
        /// </summary>
        public void LoadFail(object obj)
        {
        }
    }
}
