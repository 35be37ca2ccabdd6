using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a WorldItemList per world and shows the one of the world at the (rounded) index.
/// </summary>
public class WorldItemListContainer : MonoBehaviour {
	private List<WorldItemList> _worldItemLists = new List<WorldItemList>();
	private float _worldIndex;

	public float worldIndex {
		get { return _worldIndex; }
		set {
			_worldIndex = value;
			_UpdateCurrentList();
		}
	}

	public WorldItemList currentWorldItemList {
		get { return _worldItemLists[Mathf.RoundToInt(_worldIndex)]; }
	}

	void Start() {
		UpdateLists();
	}

	/// <summary>
	/// Builds the lists again, e.g. after the progress was reset.
	/// </summary>
	public void UpdateLists() {
		foreach (WorldItemList worldItemList in _worldItemLists) {
			Destroy(worldItemList.gameObject);
		}
		_worldItemLists.Clear();

		foreach (string worldName in Singleton<WorldManager>.Instance.worldNames) {
			GameObject go = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("WorldItemList"));
			WorldItemList worldItemList = go.GetComponent<WorldItemList>();
			worldItemList.Init(Singleton<WorldManager>.Instance.GetWorldByName(worldName));
			_worldItemLists.Add(worldItemList);
		}
		_UpdateCurrentList();
	}

	private void _UpdateCurrentList() {
		for (int i = 0; i < _worldItemLists.Count; i++) {
			_worldItemLists[i].gameObject.SetActive(i == Mathf.RoundToInt(_worldIndex));
		}
	}
}
