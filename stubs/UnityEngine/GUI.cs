// Stands in for the Unity engine: immediate-mode GUI. Each call of a frame is kept so the host can show the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public record GUICall(string Kind, Rect Rect, string Name, string Text);

    public static class GUI
    {
        public static GUISkin skin;
        public static readonly List<GUICall> Calls = new List<GUICall>();

        // True when this frame's click lies inside; the first button hit takes the click.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Calls.Add(new GUICall("Button", position, style.name, text));
            if (Input.click is Vector2 point && position.Contains(point))
            {
                Input.click = null;
                return true;
            }
            return false;
        }

        public static void DrawTexture(Rect position, Texture image) => Calls.Add(new GUICall("DrawTexture", position, image?.name, ""));

        public static void Label(Rect position, string text, GUIStyle style) => Calls.Add(new GUICall("Label", position, style.name, text));
    }

    public class GUISkin
    {
        public GUIStyle[] customStyles;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
