/*
 * Lays out one house per world side by side under a container, and scrolls the container so a
 * given world's house sits at its origin. It also tracks the selected house's HouseController. A
 * house change resets the old controller; game start shows only the selected house, starts its
 * controller and measures its height. Game end stops that controller, and entering MAIN or START
 * shows every house again. Each house gets a WorldRenderer bound to its world, and every
 * renderer's unlocked state is refreshed on each house change.
 */
using System.Collections.Generic;
using UnityEngine;


public class Floor : MonoBehaviour {
	/// <summary>
	/// World distance between neighbouring houses; both the spawning and the scrolling code rely on
	/// this same value.
	/// </summary>
	private const float _HOUSE_SPACING = 40f;

	private float _realHeight;
	private GameObject _houseContainer;
	private Dictionary<string, GameObject> _houses;
	private GameObject _currentHouse;
	private HouseController _currentHouseController;


	/// <summary>
	/// Fractional indices place the container between houses: 1.5 shifts it to x = -60.
	/// </summary>
	public float houseIndex {
		set {
			_UpdateHouseIndex(value);
		}
	}

	public WorldRenderer currentWorldRenderer {
		get {
			// Throws while no house is selected, because _currentHouse is then null.
			return _currentHouse.GetComponent<WorldRenderer>();
		}
	}

	public float realHeight {
		get {
			return _realHeight;
		}
	}

	private void Start() {
		_houseContainer = WBTools.FindChildByName(gameObject, "HouseContainer");

		_SpawnHouses();

		Singleton<EventManager>.Instance.AddEventListener("SelectedHouse", new DelegateEventHandler(_HandleHouseChange));

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleGameEnd));
		Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, new DelegateEventHandler(_HandleStateChange));

		// Runs after _SpawnHouses because the house change handler looks up houses in _houses.
		_HandleHouseChange(null);
		_UpdateHouseIndex(Singleton<WorldManager>.Instance.currentWorldIndex);
	}

	private void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener("SelectedHouse", new DelegateEventHandler(_HandleHouseChange));

			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleGameEnd));
			Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, new DelegateEventHandler(_HandleStateChange));
		}
	}

	public float GetRealHeight() {
		// As the actual height of all the meshes do not necessarily have the same height, this function
		// checks all the meshes in the level, looks at the maximum height of each of them and returns the
		// maximum height of them all. High meshes such as a very high window will "count" as part of the
		// height of the level. Non-important or high meshes such as details on a roof (antennas, lightning
		// rod) will be ignored if a higher mesh exists.
		float maxHeight = 0;
		// GetComponentsInChildren skips inactive children, and the bounds are in world space. With
		// no colliders, the result is 0.
		BoxCollider[] colliders = gameObject.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider coll in colliders) {
			float colliderTop = coll.bounds.max.y;
			if (colliderTop > maxHeight) {
				maxHeight = colliderTop;
			}
		}
		return maxHeight;
	}

	private void _SpawnHouses() {
		_houses = new Dictionary<string, GameObject>();

		int i = 0;

		// i counts only houses that spawned, so a failed house leaves no gap in the row. A
		// duplicate house name throws on Add.
		foreach (string worldName in Singleton<WorldManager>.Instance.worldNames) {
			World world = Singleton<WorldManager>.Instance.GetWorldByName(worldName);

			GameObject house = _SpawnHouse(world.houseName, i * _HOUSE_SPACING);

			if (house != null) {
				HouseController hc = house.GetComponent<HouseController>();
				if (hc) {
					hc.Init();
				}

				WorldRenderer worldRenderer = house.AddComponent< WorldRenderer>();
				worldRenderer.world = world;

				_houses.Add(world.houseName, house);

				++i;
			} else {
				Debug.LogError("House " + world.houseName + " for World " + world.id + " could not be instatiated!");
			}
		}
	}

	private GameObject _SpawnHouse(string houseName, float xPosition) {
		GameObject go = (GameObject) MonoBehaviour.Instantiate(Singleton<ResourceManager>.Instance.GetByName(houseName));

		if (go != null) {
			// Keeps the prefab's own y and places the house on the row at the given x.
			float yPosition = go.transform.localPosition.y;

			go.transform.parent = _houseContainer.transform;
			go.transform.localPosition = new Vector3(xPosition, yPosition, 0);
		}

		return go;
	}

	private void _UpdateHouseIndex(float houseIndex) {
		_houseContainer.transform.localPosition = new Vector3(-houseIndex * _HOUSE_SPACING, 0f, 0f);
	}


	private void _HandleHouseChange(BaseEvent evt) {
		if (_currentHouse != null) {
			if (_currentHouseController != null) {
				_currentHouseController.Reset();
			}

			_currentHouse = null;
			_currentHouseController = null;
		}

		House house = Singleton<HouseManager>.Instance.selectedHouse;

		if (house != null) {
			// The selected house's varName must be one of the house names keyed in _SpawnHouses,
			// or the lookup throws.
			_currentHouse = _houses[house.varName];
			if (_currentHouse != null) {
				_currentHouseController = _currentHouse.GetComponent<HouseController>();
			}
		}

		foreach (GameObject go in _houses.Values) {
			WorldRenderer worldRenderer = go.GetComponent<WorldRenderer>();
			worldRenderer.UpdateUnlockedState();
		}
	}

	private void _HandleGameStart(BaseEvent evt) {
		House selectedHouse = Singleton<HouseManager>.Instance.selectedHouse;

		foreach (string worldName in _houses.Keys) {
			GameObject house = _houses[worldName];
			// Keys are house names. Only the selected house stays active, so a house must already
			// be selected.
			house.SetActive(worldName == selectedHouse.varName);
		}

		if (_currentHouseController != null) {
			_currentHouseController.StartGame();
		}

		// Measured after the other houses are deactivated, so only the selected house's colliders
		// count.
		_realHeight = GetRealHeight();
	}

	private void _HandleGameEnd(BaseEvent evt) {
		if (_currentHouseController != null) {
			_currentHouseController.StopGame();
		}
	}

	private void _HandleStateChange(BaseEvent evt) {
		string stateName = ((StateEvent)evt).stateName;

		if (stateName == "MAIN" || stateName == "START") {
			foreach (GameObject house in _houses.Values) {
				house.SetActive(true);
			}

			if (_currentHouseController != null) {
				_currentHouseController.Reset();
			}
		}
	}
}
