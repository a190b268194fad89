// A stand-in for the Unity engine's IMGUI: there is no renderer, so each call that draws writes one text line
// into the frame's list (Engine.drawn), for a person or a test to read.
namespace UnityEngine {
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public float fixedWidth;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other) {
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
			fixedWidth = other.fixedWidth;
		}

		internal string describe(string what, string text) {
			return what + " \"" + text + "\" size " + fontSize + (fontStyle != FontStyle.Normal ? " " + fontStyle : "") + " color " + normal.textColor + (normal.background != null ? " background " + normal.background.name : "");
		}
	}

	public class GUISkin : Object {
		public GUIStyle box = new GUIStyle(), button = new GUIStyle();
	}

	public class GUILayoutOption { }

	public static class GUI {
		private static GUISkin defaultSkin = new GUISkin(), currentSkin;

		// Set to null, it gives back the default skin.
		public static GUISkin skin {
			get { return currentSkin ?? defaultSkin; }
			set { currentSkin = value; }
		}

		public static void DrawTexture(Rect position, Texture image) { Engine.drawn.Add("Texture " + image.name + " at " + position); }

		public static void Box(Rect position, string text, GUIStyle style) { Engine.drawn.Add(style.describe("Box", text)); }
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { Engine.drawn.Add(style.describe("Box", text)); }
		public static void Box(string text, params GUILayoutOption[] options) { Engine.drawn.Add("Box \"" + text + "\""); }
		public static void Label(string text, params GUILayoutOption[] options) { Engine.drawn.Add("Label \"" + text + "\""); }

		// True in the frame in which the host clicks it; its line carries the number that the host clicks.
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) {
			int number = ++Engine.buttons;
			Engine.drawn.Add(style.describe("Button " + number, text));
			return number == Engine.clicked;
		}
	}
}
