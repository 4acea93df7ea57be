// Stand-in for Unity's immediate-mode GUI (GUIStyle, GUILayout), UnityEngine.UI and UnityEngine.Rendering: nothing is drawn.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView() { }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
    }
}

namespace UnityEngine.Rendering
{
    // Only named by a using directive; a namespace needs a type to exist.
    internal enum Placeholder
    {
    }
}
