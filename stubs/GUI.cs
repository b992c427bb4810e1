// Stand-in for the Unity engine's immediate-mode GUI (not Unity's code): buttons hit-test this
// frame's click, and everything drawn goes into the frame's draw list for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }
    public enum FontStyle { Normal, Bold }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public Font font;
        public FontStyle fontStyle;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    /// <summary>One thing drawn: its kind, its art's name, its text, its screen rect and its turn in degrees.</summary>
    public record DrawItem(string Kind, string Art, string Text, Rect Rect, float Angle)
    {
        public override string ToString() =>
            $"{Kind} {Art ?? "-"}{(string.IsNullOrEmpty(Text) ? "" : " \"" + Text + "\"")} {Rect}{(Angle == 0 ? "" : $" turned {Angle:0.#}")}";
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        internal static readonly Stack<Vector2> offsets = new Stack<Vector2>();
        static Vector2 Offset => offsets.Count == 0 ? Vector2.zero : offsets.Peek();

        static Rect Draw(string kind, Object art, string text, Rect r)
        {
            var placed = new Rect(r.x + Offset.x, r.y + Offset.y, r.width, r.height);
            Engine.drawing.Add(new DrawItem(kind, art?.name, text, placed, matrix.angle));
            return placed;
        }

        public static void DrawTexture(Rect position, Texture image) => Draw("Texture", image, null, position);
        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", style.normal.background, text, position);
        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", style.normal.background, text, position);

        /// <summary>True when this frame's click lies in the button; the first such button takes it.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            var placed = Draw("Button", style.normal.background, text, position);
            if (Engine.click is Vector2 c && placed.Contains(c))
            {
                Engine.click = null;
                return true;
            }
            return false;
        }

        public static void BeginGroup(Rect position) => offsets.Push(new Vector2(Offset.x + position.x, Offset.y + position.y));

        public static void BeginGroup(Rect position, GUIStyle style)
        {
            Draw("Group", style.normal.background, null, position);
            BeginGroup(position);
        }

        public static void EndGroup() => offsets.Pop();
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot) => GUI.matrix.angle += angle;
    }
}
