// Stand-in for Unity's UnityEngine.Resources and PlayerPrefs (engine not available here): assets the host registers or blank placeholders; prefs kept in a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();
		static readonly Dictionary<(string, Type), Object> _placeholders = new Dictionary<(string, Type), Object>();

		/// <summary>Host: places an asset at a path; a GameObject leaves the scene and becomes a prefab.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go)
				foreach (GameObject g in go.Subtree(true))
				{
					g._asset = true;
					g._inScene = false;
					Engine.Unregister(g);
				}
			_assets[path] = asset;
		}

		internal static void Clear() { _assets.Clear(); _placeholders.Clear(); }

		/// <summary>The registered asset; untyped, nothing when none is registered.</summary>
		public static Object Load(string path) { return _assets.TryGetValue(path, out Object a) ? a : null; }

		/// <summary>The registered asset, or a blank placeholder of the asked type (an inactive GameObject out of the scene for prefabs), the same one each time.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (_assets.TryGetValue(path, out Object a) && systemTypeInstance.IsInstanceOfType(a)) return a;
			if (_placeholders.TryGetValue((path, systemTypeInstance), out Object p)) return p;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance))
			{
				var go = new GameObject(name, false) { _activeSelf = false, _asset = true };
				p = systemTypeInstance == typeof(GameObject) ? go : (Object)go.AddComponent(systemTypeInstance);
			}
			else
			{
				p = (Object)Activator.CreateInstance(systemTypeInstance, true);
				p.name = name;
			}
			return _placeholders[(path, systemTypeInstance)] = p;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> _prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (_prefs != null) return _prefs;
				string file = FilePath();
				return _prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(file)) : new Dictionary<string, int>();
			}
		}
		static string FilePath() { return Path.Combine(Engine.persistentDataPath, "PlayerPrefs.json"); }
		/// <summary>Read again from the file (the persistent data path changed).</summary>
		internal static void Reload() { _prefs = null; }
		internal static void Clear() { _prefs = new Dictionary<string, int>(); }

		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out int v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static void Save()
		{
			Directory.CreateDirectory(Engine.persistentDataPath);
			File.WriteAllText(FilePath(), JsonSerializer.Serialize(Prefs));
		}
	}
}
