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
            onComplete(Req(strFile, typeof(GameObject), () => new GameObject(strFile)));
        }

        public static void ReqTextureAsset(string strFile, Action<UnityEngine.Object> onComplete, Action<object> onFail, bool bAutoDestory)
        {
            onComplete(Req(strFile, typeof(Texture2D), () => new Texture2D { name = strFile }));
        }

        private static UnityEngine.Object Req(string strFile, Type type, Func<UnityEngine.Object> placeholder)
        {
            UnityEngine.Object obj;
            if (!s_Objs.TryGetValue(strFile, out obj) || obj == null)
            {
                obj = Resources.Load(strFile, type) ?? placeholder();
                s_Objs[strFile] = obj;
            }
            return obj;
        }
    }
}
