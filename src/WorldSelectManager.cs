/*
 * Gives lazy access to the world-select scene objects, found by the WorldSelect tag and then by
 * object name, and forwards a float world index to the floor, world list and score board. Each
 * accessor calls Init first, so callers may use them before Start runs.
 */
using UnityEngine;

public class WorldSelectManager : Singleton<WorldSelectManager> {
	// pseudo-singleton stuff since we can be in main menu or world select
	private Floor _floor;
	private WorldItemListContainer _worldItemListContainer;
	private WorldScoreBoardContainer _worldScoreBoardContainer;
	private GameObject _startButton;
    private GameObject _shopButton;
	private GameObject _settingButtons;
	private float _worldIndex;

	private bool _initialized = false;

	public Floor floor {
		get {
			Init();
			return _floor;
		}
	}

	public WorldItemListContainer worldItemListContainer {
		get {
			Init();
			return _worldItemListContainer;
		}
	}

	public WorldScoreBoardContainer worldScoreBoardContainer {
		get {
			Init();
			return _worldScoreBoardContainer;
		}
	}

	public GameObject startButton {
		get {
			Init();
			return _startButton;
		}
	}

    public GameObject shopButton
    {
        get
        {
            Init();
            return _shopButton;
        }
    }

	public GameObject settingButtons {
		get {
			Init();
			return _settingButtons;
		}
	}

	public float worldIndex {
		get {
			return _worldIndex;
		}
		set {
			// Setting the index pushes it to the scene objects at once.
			_worldIndex = value;
			_UpdateWorldIndex(_worldIndex);
		}
	}
	
	void Start() {
		Init();
	}
	
	public void Init() {
		// The lookup runs once; objects missing at that time stay null and are not searched for
		// again.
		if (_initialized) {
			return;
		}
		
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("WorldSelect");
		foreach (GameObject gameObject in gameObjects) {
			if (gameObject.name == "Floor") {
				_floor = gameObject.GetComponent<Floor>();
			} else if (gameObject.name == "WorldItemListContainer") {
				_worldItemListContainer = gameObject.GetComponent<WorldItemListContainer>();
			} else if (gameObject.name == "ScoreBoardContainer") {
				_worldScoreBoardContainer = gameObject.GetComponent<WorldScoreBoardContainer>();
			} else if (gameObject.name == "StartButton") {
				_startButton = gameObject;
			} else if (gameObject.name == "ShopButton") {
                _shopButton = gameObject;
            } else if (gameObject.name == "SettingButtons") {
				_settingButtons = gameObject;
			}
		}
		
		_initialized = true;
	}
	
	public void Reset() {
		if (_worldItemListContainer != null) {
			_worldItemListContainer.UpdateLists();
		}
	}
	
	private void _UpdateWorldIndex(float worldIndex) {
		if (!_initialized) {
			Init();
		}
		
		// Needs the Floor, WorldItemListContainer and ScoreBoardContainer objects to have been
		// found; the same float value, fractional or not, goes to all three.
		_floor.houseIndex = worldIndex;
		_worldItemListContainer.worldIndex = worldIndex;
		_worldScoreBoardContainer.worldIndex = worldIndex;
	}
}
