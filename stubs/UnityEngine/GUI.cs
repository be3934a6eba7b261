// Stands in for the Unity engine (UnityEngine): its immediate-mode GUI, with only the members that
// the game's scripts call. Not Unity's code. There is no layout: each control drawn is written as a
// line, its kind, its rect on screen where it has one, and its text or texture.
using System.Globalization;

namespace UnityEngine
{
    public enum ScaleMode { ScaleToFit }

    public class GUIStyle
    {
        public Font font;
    }

    public class GUILayoutOption { }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        /// <summary>Clicked by a click inside its rect.</summary>
        public static bool Button(Rect position, string text)
        {
            return Draw("Button", position, text);
        }

        public static bool Button(Rect position, Texture image)
        {
            return Draw("Button", position, Name(image));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, text + (style.font != null ? " (font " + style.font.name + ")" : ""));
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            Draw("DrawTexture", position, Name(image));
        }

        static string Name(Texture image)
        {
            return string.IsNullOrEmpty(image.name) ? "#" + image.id : image.name;
        }

        /// <summary>Writes the control with its rect after the matrix; true when clicked.</summary>
        static bool Draw(string kind, Rect r, string text)
        {
            Vector3 a = matrix * new Vector3(r.x, r.y, 0f), b = matrix * new Vector3(r.x + r.width, r.y + r.height, 0f);
            PlayerLoop.Draw(string.Format(CultureInfo.InvariantCulture, "{0} [{1},{2} {3}x{4}] {5}", kind, a.x, a.y, b.x - a.x, b.y - a.y, text));
            Vector2? c = Input.click;
            return c != null && c.Value.x >= a.x && c.Value.x < b.x && c.Value.y >= a.y && c.Value.y < b.y;
        }
    }

    public static class GUILayout
    {
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }

        public static GUILayoutOption MinWidth(float minWidth)
        {
            return new GUILayoutOption();
        }

        /// <summary>Appends the text typed this frame.</summary>
        public static string TextField(string text, params GUILayoutOption[] options)
        {
            text += Input.typed;
            PlayerLoop.Draw("TextField " + text);
            return text;
        }

        /// <summary>Clicked by its label.</summary>
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            PlayerLoop.Draw("Button " + text);
            return text == Input.clickLabel;
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            PlayerLoop.Draw("Label " + text);
        }
    }
}
