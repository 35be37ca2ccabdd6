// Stand-in for Unity's UnityEngine.Input (engine not available here): keys and axes that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>(), _pressNext = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

		/// <summary>Host: the key reads as pressed down during the next frame.</summary>
		public static void SetKeyDown(KeyCode key) { _pressNext.Add(key); }
		/// <summary>Host: the axis reads this value until set again.</summary>
		public static void SetAxisRaw(string axis, float value) { _axes[axis] = value; }

		internal static void BeginFrame()
		{
			_down.Clear();
			_down.UnionWith(_pressNext);
			_pressNext.Clear();
		}

		internal static void Reset()
		{
			_down.Clear();
			_pressNext.Clear();
			_axes.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
		public static float GetAxisRaw(string axisName) { return _axes.TryGetValue(axisName, out float v) ? v : 0f; }
	}

	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32 }
}
