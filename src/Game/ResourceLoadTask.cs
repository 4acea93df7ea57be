/*
 * Loads one named resource through callbacks, loading its dependencies first when it has any.
 * ParseData builds the task and at once calls LoadDependRes. For non-texture types, that method
 * asks ResourceManager to load the reported dependencies and counts their callbacks until Load
 * runs. Load requests a texture asset or a GameObject from UFResource, whose callbacks notify
 * ResourceManager and then the caller's callbacks.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using ResMgr.Resource;

namespace Game
{
    class ResourceLoadTask
    {
        /// <summary>
        /// Number of dependency names reported for m_File. It stays 0 for texture assets, which
        /// skip the lookup.
        /// </summary>
        private int dependCount = 0;
        /// <summary>
        /// Counts finished dependency callbacks, successes and failures alike, so one failed
        /// dependency does not stop the main load.
        /// </summary>
        private int loadDependCount = 0;
        public System.Action<UnityEngine.Object> m_Actions = null;
        public System.Action<UnityEngine.Object> m_failBack = null;
        public string m_File;
        public bool bAutoDestory = true;
        public UFResUseType resUseType = UFResUseType.UFRS_CacheResourceAB;

        /// <summary>
        /// Loading starts inside this call, so every value Load reads must be passed here rather
        /// than set on the returned task.
        /// </summary>
        public static ResourceLoadTask ParseData(string strFile, [Optional, DefaultParameterValue(UFResUseType.UFRS_CacheResourceAB)] UFResUseType resUseType, Action<UnityEngine.Object> actions = null, Action<UnityEngine.Object> failBack = null, bool bAutoDestory = true)
        {
            ResourceLoadTask resData = new ResourceLoadTask();
            resData.m_File = strFile;

            if (actions != null)
            {
                resData.m_Actions = actions;
            }
            if (failBack != null)
            {
                resData.m_failBack = failBack;
            }
            resData.bAutoDestory = bAutoDestory;
            resData.resUseType = resUseType;
            resData.LoadDependRes();
            return resData;
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        void Load()
        {
            if (resUseType == UFResUseType.UFRS_CacheTextureAsset)
            {
                UFResource.ReqTextureAsset(m_File, OnLoadComplete, OnLoadFail, false);
            }
            else
            {   
                UFResource.ReqGameObject(m_File, OnLoadComplete, OnLoadFail, bAutoDestory, resUseType);
            }
        }

        public void LoadDependRes()
        {
            if (resUseType != UFResUseType.UFRS_CacheTextureAsset)
            {
                string[] depends = InitDependencies.Instance.GetEffDepends(m_File);
                if (depends != null)
                {
                    dependCount = depends.Length;
                }

                if (dependCount>0)
                ResourceManager.Instance.OnABDependencies(m_File, OnLoadDependResComplete, OnLoadDependResFail);
            }


            // Covers both texture assets and resources with no dependencies. With 3 dependencies,
            // Load instead waits for the third dependency callback.
            if (dependCount==0)
            {
                Load();
            }
        }

        void OnLoadDependResComplete(UnityEngine.Object go)
        {
            loadDependCount++;
            if (loadDependCount >= dependCount)
            {
                Load();
            }
            // Runs after Load, so for the last dependency the main request is issued before
            // ResourceManager is told this dependency finished.
            ResourceManager.Instance.OnABDependComplete(go);
        }
        void OnLoadDependResFail(object go)
        {
            loadDependCount++;
            if (loadDependCount >= dependCount)
            {
                Load();
            }
        }

        void OnLoadComplete(UnityEngine.Object go)
        {
            // At or below the low performance level, the loaded object is filtered by EffUtil
            // before ResourceManager or the caller receives it.
            if (PreformanceStrategy.Instance.customPreformanceLv<=PreformanceStrategy.PreformanceLv.Low)
            {
                FilterEff(go);
            }
            ResourceManager.Instance.LoadComplete(go);
            if (m_Actions != null)
            {
                m_Actions(go);
            }
        }

        void OnLoadFail(object obj)
        {
            if (m_failBack != null)
            {
                // obj is cast with as, so the callback gets null when the failure argument is not
                // a UnityEngine.Object.
                m_failBack(obj as UnityEngine.Object);
            }
            ResourceManager.Instance.LoadFail(obj);
            ILog.Warn("Load Fail:" + m_File);
        }

        void FilterEff(UnityEngine.Object go)
        {
            if (go==null)
            { 
                return;
            }
            GameObject childRoot = go as GameObject;
            EffUtil.FilterNode(childRoot);
        }
    }
}
