// Stand-in for Unity's immediate-mode GUI (engine not available here): OnGUI is never called, so these return neutral values (no button is pressed).
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public sealed class GUILayoutOption { }

	public sealed class Event
	{
		/// <summary>No GUI event is ever being processed.</summary>
		public static Event current { get; } = new Event();
		public bool isKey { get { return false; } }
		public KeyCode keyCode { get { return KeyCode.None; } }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return false; }
		public static string TextField(Rect position, string text, int maxLength) { return text; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}

	/// <summary>The phone's keyboard: Open shows it; the host types into it through TouchScreenKeyboard.last.</summary>
	public sealed class TouchScreenKeyboard
	{
		/// <summary>Host: the keyboard opened last.</summary>
		public static TouchScreenKeyboard last { get; private set; }
		public string text { get; set; }
		public bool done { get; set; }

		public static TouchScreenKeyboard Open(string text) { return last = new TouchScreenKeyboard { text = text }; }
	}
}
