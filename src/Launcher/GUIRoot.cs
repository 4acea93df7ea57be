/*
 * Holds the UI root and its 2D camera as a lazily created singleton; when none exists, Instance
 * makes a new "UIRoot" object. InitUIRoot adds a camera child only when none is assigned, so
 * repeated calls add no second camera.
 */
using UnityEngine;

// The NGUI root that every panel hangs under, with its UI camera.
public class GUIRoot : MonoBehaviour
{
    private static GUIRoot s_Instance;
    public GameObject ui_2D_Camera;
    private ScreenAdapt m_ScreenAdapt = new ScreenAdapt();

    public static GUIRoot Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new GameObject("UIRoot").AddComponent<GUIRoot>();
            }
            return s_Instance;
        }
    }

    public void InitUIRoot()
    {
        if (ui_2D_Camera == null)
        {
            ui_2D_Camera = new GameObject("Camera");
            ui_2D_Camera.AddComponent<Camera>();
            ui_2D_Camera.transform.parent = transform;
        }
    }

    public ScreenAdapt GetScreenAdapt()
    {
        return m_ScreenAdapt;
    }
}
