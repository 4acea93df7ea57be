using System;
using System.Collections.Generic;
using UnityEngine;

namespace ResMgr.Resource
{
    /// <summary>
    /// Loads assets from the Resources folder and keeps them by name. Effects and icons that are not
    /// shipped are blank placeholders named after the request.
    /// </summary>
    public class UFResource
    {
        private static Dictionary<string, UnityEngine.Object> s_Objs = new Dictionary<string, UnityEngine.Object>();

        public static void ReqGameObject(string strFile, Action<UnityEngine.Object> onComplete, Action<object> onFail, bool bAutoDestory, UFResUseType resUseType)
        {
            UnityEngine.Object obj;
            if (!s_Objs.TryGetValue(strFile, out obj) || obj == null)
            {
                obj = Resources.Load(strFile, typeof(GameObject));
                if (obj == null)
                {
                    obj = new GameObject(strFile);
                }
                s_Objs[strFile] = obj;
            }
            onComplete(obj);
        }

        public static void ReqTextureAsset(string strFile, Action<UnityEngine.Object> onComplete, Action<object> onFail, bool bAutoDestory)
        {
            UnityEngine.Object obj;
            if (!s_Objs.TryGetValue(strFile, out obj) || obj == null)
            {
                obj = Resources.Load(strFile, typeof(Texture2D));
                if (obj == null)
                {
                    obj = new Texture2D();
                    obj.name = strFile;
                }
                s_Objs[strFile] = obj;
            }
            onComplete(obj);
        }
    }
}
