// Engine stand-in (not the real engine): immediate-mode GUI written as text. On a repaint pass every
// drawn item is numbered in drawing order and written as one line of "the screen"; typed commands
// (click N, type N text, hover N) reach item N on the next input pass. Layout only nests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum EventType { Layout, Repaint }
    public enum FocusType { Passive }
    public enum ScaleMode { ScaleToFit }

    public class Event
    {
        public static Event current = new Event();
        /// <summary>
        /// Only layout and repaint passes exist in this stub, unlike Unity, which also sends mouse
        /// and keyboard events.
        /// </summary>
        public EventType type = EventType.Repaint;
        public Vector2 mousePosition;
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState();
        public float fixedWidth, fixedHeight;

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            normal.background = other.normal.background;
            hover.background = other.hover.background;
            onNormal.background = other.onNormal.background;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
        }

        public float CalcHeight(GUIContent content, float width)
        {
            // This stub allows 16 per text line and ignores the width, unlike Unity, which
            // measures the text with the style's font and word wrap.
            return 16f * (1 + content.text.Count(c => c == '\n'));
        }

        // Written on the screen without a number, beside the item drawn before it.
        public void Draw(Rect position, bool isHover, bool isActive, bool on, bool hasKeyboardFocus)
        {
            GUI.Mark(name + (isHover || isActive || on ? " on" : " off"));
        }
    }

    public class GUISkin
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        public GUIStyle GetStyle(string styleName)
        {
            // An unknown name gets a new style here, unlike Unity, which logs an error and returns
            // the skin's error style.
            if (!styles.ContainsKey(styleName)) styles[styleName] = new GUIStyle { name = styleName };
            return styles[styleName];
        }
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;
        public string tooltip = "";

        public GUIContent() { }
        public GUIContent(string text) { this.text = text ?? ""; }
        public GUIContent(string text, string tooltip) : this(text) { this.tooltip = tooltip ?? ""; }
        public GUIContent(string text, Texture image, string tooltip) : this(text, tooltip) { this.image = image; }

        public static GUIContent none { get { return new GUIContent(); } }
    }

    public class GUILayoutOption { }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin;
        public static bool enabled = true;
        public static string tooltip = "";

        internal static List<string> screen = new List<string>();
        static List<string> lines = new List<string>();
        static bool repaint;
        static int count, controlId;
        static string command, typed;
        static int target, hoverTarget = -1;

        internal static void SetCommand(string text)
        {
            string[] parts = text.Trim().Split(new[] { ' ' }, 3);
            command = parts[0];
            target = parts.Length > 1 && int.TryParse(parts[1], out int n) ? n : -1;
            typed = parts.Length > 2 ? parts[2] : "";
            if (command == "hover") hoverTarget = target;
            else if (command == "click") hoverTarget = -1;
        }

        internal static void BeginPass(EventType type)
        {
            Event.current.type = type;
            repaint = type == EventType.Repaint;
            count = controlId = 0;
            enabled = true;
            tooltip = "";
            lines = new List<string>();
        }

        internal static void EndPass()
        {
            if (repaint) screen = lines;
            else command = null;
        }

        internal static int NextControlId() { return ++controlId; }

        internal static void Mark(string text)
        {
            if (repaint) lines.Add("      * " + text);
        }

        // Numbers an item and, on a repaint pass, writes its line.
        internal static int Item(string kind, GUIContent content, GUIStyle style, string state = null)
        {
            int n = ++count;
            if (n == hoverTarget && content.tooltip != "") tooltip = content.tooltip;
            if (!repaint) return n;

            string text = content.text.Trim().Replace("\n", " / ");
            if (content.image != null) text = text == "" ? content.image.name : text + " (image " + content.image.name + ")";
            if (text == "" && style != null)
                text = "<" + style.name + (style.normal.background != null ? " " + style.normal.background.name : "") + ">";
            string line = string.Format("{0,3} {1,-7} {2}", n, kind, text);
            if (content.tooltip != "") line += " (tip: " + content.tooltip + ")";
            if (state != null) line += " [" + state + "]";
            if (!enabled) line += " (disabled)";
            lines.Add(line);
            return n;
        }

        internal static bool Input(int n, string kind)
        {
            return !repaint && enabled && command == kind && target == n;
        }

        internal static bool Button(GUIContent content, GUIStyle style)
        {
            return Input(Item("button", content, style), "click");
        }

        internal static bool Toggle(bool value, GUIContent content, GUIStyle style)
        {
            return Input(Item("toggle", content, style, value ? "on" : "off"), "click") ? !value : value;
        }

        internal static string Field(string text, string shown)
        {
            return Input(Item("field", new GUIContent(shown), null), "type") ? typed : text;
        }

        public static void Label(Rect position, string text, GUIStyle style) { Item("label", new GUIContent(text), style); }
        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.ScaleToFit); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Item("texture", new GUIContent(image == null ? "none" : image.name), null); }
        /// <summary>
        /// The rect is ignored in this stub, so a click reaches an item by its number; Unity
        /// hit-tests the position.
        /// </summary>
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Button(content, style); }
        public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style) { return Toggle(value, content, style); }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { Item("box", content, style); }
        /// <summary>
        /// These do nothing in this stub, unlike Unity, which reorders or focuses the window.
        /// </summary>
        public static void BringWindowToFront(int windowID) { }
        public static void FocusWindow(int windowID) { }
    }

    public static class GUILayout
    {
        static GUIStyle Unnamed { get { return new GUIStyle(); } }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Item("label", new GUIContent(text), null); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Item("label", new GUIContent(text), style); }
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { GUI.Item("label", content, style); }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Item("box", new GUIContent(text), style); }
        public static void Box(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { GUI.Item("box", content, style); }
        /// <summary>
        /// Without a style this stub uses a blank style, unlike Unity, which uses the skin's button
        /// style.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(new GUIContent(text), Unnamed); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(new GUIContent(text), style); }
        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(content, style); }
        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Toggle(value, new GUIContent(text), style); }
        public static bool Toggle(bool value, GUIContent content, GUIStyle style, params GUILayoutOption[] options) { return GUI.Toggle(value, content, style); }
        public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Field(text, text); }
        public static string PasswordField(string password, char maskChar, params GUILayoutOption[] options) { return GUI.Field(password, new string(maskChar, password.Length)); }

        /// <summary>
        /// This stub runs the window function at once and returns screenRect unchanged, unlike
        /// Unity, which returns the rect that layout gives the window.
        /// </summary>
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text)
        {
            GUI.Item("window", new GUIContent(text), null);
            func(id);
            return screenRect;
        }

        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        /// <summary>
        /// Scrolling never moves here: the position comes back as given.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
    }

    public static class GUILayoutUtility
    {
        /// <summary>
        /// This stub gives rects at the origin and a fixed 1 by 1 last rect, unlike Unity, which
        /// returns the laid-out rects.
        /// </summary>
        public static Rect GetRect(float width, float height) { return new Rect(0, 0, width, height); }
        public static Rect GetRect(GUIContent content, GUIStyle style) { return new Rect(0, 0, style.fixedWidth, style.CalcHeight(content, style.fixedWidth)); }
        public static Rect GetLastRect() { return new Rect(0, 0, 1, 1); }
    }

    public static class GUIUtility
    {
        public static int GetControlID(FocusType focus) { return GUI.NextControlId(); }
    }
}
