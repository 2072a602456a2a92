// Stand-in for Unity's immediate-mode GUI and GUIText: a renderer that keeps what each frame drew,
// for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        static GUISkin current;
        static readonly GUISkin defaultSkin = new GUISkin();

        /// <summary>Setting null brings back the default skin.</summary>
        public static GUISkin skin { get => current ?? defaultSkin; set => current = value; }
        public static Color color = Color.white;

        /// <summary>What OnGUI drew this frame.</summary>
        public static readonly List<GUIDrawing> drawn = new List<GUIDrawing>();

        public static void Label(Rect position, string text) => drawn.Add(new GUIDrawing("label", position, text, color));

        public static void DrawTexture(Rect position, Texture image) => drawn.Add(new GUIDrawing("texture", position, image.name, color));

        /// <summary>True on the frame a click lands inside it (GUI y runs down the screen).</summary>
        public static bool Button(Rect position, string text)
        {
            drawn.Add(new GUIDrawing("button", position, text, color));
            var m = Input.mousePosition;
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
        }
    }

    public record GUIDrawing(string kind, Rect rect, string text, Color color);

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public static Texture2D whiteTexture { get; } = new Texture2D { name = "white" };
    }
}
