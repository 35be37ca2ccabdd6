using UnityEngine;

/// <summary>
/// Base of the managers: Instance finds the one in the scene or makes it on its own GameObject named
/// after T. A destroyed instance counts as gone, so exists turns false and Instance makes a new one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				_instance = (T) FindObjectOfType(typeof(T));
				if (_instance == null) {
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// True while an instance made or found by Instance is alive; asking does not create one.
	/// </summary>
	public static bool exists {
		get {
			return _instance != null;
		}
	}
}
