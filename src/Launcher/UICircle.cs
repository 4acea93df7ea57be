/*
 * Creates the loading circle on its first show, as a "loading" sprite under the GUIRoot, and
 * creates that root if needed. After that it only toggles the circle active. Hiding it before any
 * show does nothing. The Android variant shows the circle on Android and does nothing elsewhere.
 */
using UnityEngine;

// The loading circle shown under the UI root while the game is fetched and started.
public class UICircle
{
    private static UICircle s_Instance;
    private GameObject m_Circle;

    public static UICircle Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new UICircle();
            }
            return s_Instance;
        }
    }

    public void ShowCircle()
    {
        if (m_Circle == null)
        {
            m_Circle = new GameObject("LoadingCircle");
            m_Circle.transform.parent = GUIRoot.Instance.transform;
            m_Circle.AddComponent<UISprite>().spriteName = "loading";
        }
        m_Circle.SetActive(true);
    }

    public void ShowCircleLateForAndroid()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ShowCircle();
        }
    }

    public void HideCircle()
    {
        if (m_Circle != null)
        {
            m_Circle.SetActive(false);
        }
    }
}
