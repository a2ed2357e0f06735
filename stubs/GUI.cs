// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIUtility, Event): draws nothing, but
// records each texture, label and button that a GUI pass draws, for the start program's `show`.
namespace UnityEngine {
	public static class GUI {
		public static string tooltip = "";
		public static GUISkin skin = new GUISkin();
		public static void DrawTexture(Rect position, Texture image) => Engine.Draw("texture " + image?.name, position);
		public static bool Button(Rect position, string text) => Engine.Button("button " + text, position, null);
		public static bool Button(Rect position, GUIContent content, GUIStyle style) => Engine.Button("button " + content.image?.name, position, content.tooltip);
	}
	public static class GUILayout {
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Label(Texture image) => Engine.draws.Add("label " + image?.name);
		public static void Label(string text) => Engine.draws.Add("label " + text);
	}
	public static class GUIUtility {
		// Turns what this script's OnGUI draws next; the pivot is not recorded.
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => Engine.angle += angle;
	}
	public class GUIContent {
		public Texture image;
		public string tooltip;
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
	}
	public class GUIStyle {
		public float fixedHeight, fixedWidth;
	}
	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}
	public class Event {
		public Vector2 mousePosition;
		public static Event current;
	}
}
