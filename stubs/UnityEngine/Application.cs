// Stand-in for Unity's UnityEngine.Application, Screen, SystemInfo and QualitySettings (engine not available here): paths and sizes the host sets, level loads through Engine.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get { return Engine.dataPath; } }
		/// <summary>The folder exists, as on a device.</summary>
		public static string persistentDataPath { get { return System.IO.Directory.CreateDirectory(Engine.persistentDataPath).FullName; } }
		public static bool genuineCheckAvailable { get { return true; } }
		/// <summary>The build is never confirmed genuine.</summary>
		public static bool genuine { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get { return Engine._loadedLevelName; } }
		public static int loadedLevel { get { return Engine._loadedLevel; } }

		public static void LoadLevel(string name) { Engine.LoadLevel(name, false); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.LoadLevel(levelName, true); }

		/// <summary>Sends OnApplicationQuit and sets Engine.quitRequested, which the host reads.</summary>
		public static void Quit()
		{
			if (Engine.quitRequested) return;
			Engine.quitRequested = true;
			Engine.Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		/// <summary>Printed and kept in Engine.openedUrls.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			Engine.openedUrls.Add(url);
		}
	}

	/// <summary>The host sets the size; 640x960 at 160 dpi by default.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 960;
		public static float dpi { get; set; } = 160f;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in device"; } }
		public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
		public static string graphicsDeviceName { get { return "Stand-in renderer"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return "Stand-in CPU"; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}
}
