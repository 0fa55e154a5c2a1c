// Stand-in for Unity's immediate-mode GUI (GUI, GUIContent, GUISkin, GUIStyle, TextAnchor): stores what is set, draws nothing; written from the callers in src.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public sealed class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUISkin : ScriptableObject
    {
        GUIStyle _label;
        public GUIStyle label { get => _label ??= new GUIStyle(); set => _label = value; }
    }

    public class GUIContent
    {
        public string text;
        public Texture image;
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    // Setting skin to null gives back the default skin, as in Unity.
    public class GUI
    {
        static GUISkin _skin;
        public static GUISkin skin { get => _skin ??= new GUISkin(); set => _skin = value; }
        public static Color color { get; set; } = Color.white;
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, GUIContent content) { }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
