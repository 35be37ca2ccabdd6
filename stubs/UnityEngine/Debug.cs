// Stand-in for Unity's UnityEngine.Debug (engine not available here): messages kept in Engine.log, printed when Engine.logToConsole.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			Engine.log.Add(line);
			if (Engine.log.Count > 500) Engine.log.RemoveAt(0);
			if (Engine.logToConsole) Console.WriteLine(line);
		}

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
		/// <summary>Nothing is drawn.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}
}
