using System;
using UnityEngine;
using ResMgr.Resource;

namespace Game
{
    /// <summary>
    /// Starts the load tasks (what they load is kept by name in UFResource).
    /// </summary>
    public class ResourceManager
    {
        private static ResourceManager s_Instance;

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

        // The loaded objects are already kept by name where they were loaded (UFResource).
        public void OnABDependComplete(UnityEngine.Object go)
        {
        }

        public void LoadComplete(UnityEngine.Object go)
        {
        }

        public void LoadFail(object obj)
        {
        }
    }
}
