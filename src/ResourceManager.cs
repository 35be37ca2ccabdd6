using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps the game's resource keys to paths under Resources, and loads or instantiates by key.
/// </summary>
public class ResourceManager : Singleton<ResourceManager> {

	private Dictionary<string, string> _resources = new Dictionary<string, string>();

	/// <summary>
	/// Registering a key again points it at the new path.
	/// </summary>
	public void RegisterResource(string name, string path) {
		_resources[name] = path;
	}

	public bool ResourceExists(string name) {
		return _resources.ContainsKey(name);
	}

	/// <summary>
	/// The path registered for the key, or null for an unknown key.
	/// </summary>
	public string GetResourceByName(string name) {
		string path;
		_resources.TryGetValue(name, out path);
		return path;
	}

	/// <summary>
	/// The prefab itself, not a copy.
	/// </summary>
	public GameObject GetByName(string name) {
		return Resources.Load(GetResourceByName(name), typeof(GameObject)) as GameObject;
	}

	/// <summary>
	/// A copy placed as the prefab places it.
	/// </summary>
	public GameObject InstantiateByName(string name) {
		return (GameObject) Object.Instantiate(GetByName(name));
	}

	/// <summary>
	/// A copy at a world position with the prefab's rotation; the parent keeps that world position.
	/// </summary>
	public GameObject InstantiateByName(string name, Vector3 position, GameObject parent = null) {
		return InstantiateByName(name, position, parent, GetByName(name).transform.rotation);
	}

	public GameObject InstantiateByName(string name, Vector3 position, GameObject parent, Quaternion rotation) {
		GameObject go = (GameObject) Object.Instantiate(GetByName(name), position, rotation);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}
}
