using UnityEngine;

/// <summary>
/// Hands out instances of UI prefabs, built as the UI manager builds views, under the given parent
/// (the UI root when none is given).
/// </summary>
public class UIPrefabPool
{
    private static UIPrefabPool s_Instance;

    public static UIPrefabPool Instance()
    {
        if (s_Instance == null)
        {
            s_Instance = new UIPrefabPool();
        }
        return s_Instance;
    }

    public GameObject DisplayResObj(Enum_PrefabName resName, GameObject parent)
    {
        GameObject go = Mgr.UI.CreateView(resName);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }
}
