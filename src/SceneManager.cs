/*
 * Caches named scene objects and tagged object groups once in Awake, then switches which ones are
 * active when the game type changes. SceneName holds the names or hierarchy paths looked up with
 * GameObject.Find, and TagName holds the tags gathered into three arrays. ChangeScene turns each
 * group on only for its matching GameType. Entering the main scene can also fire
 * MAIN_SCENE_ENTERED and selects a world. Other code reads the cached objects by SceneName key
 * through GetObject, GetComponent and SetActive.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneName {

	public const string TOP_GUI = "TopGUI";
	public const string MAIN_GUI = "MainGUI";
	public const string LIFE_FLAG = "Flags";
	public const string PASS_CONDITION = "PassCondition";
	public const string LIMIT_CONDITION = "LimitCondition";
	public const string MAX_HEIGHT_FLAG = "MaxHeightFlag";
	/// <summary>
	/// Names with a slash are hierarchy paths, which GameObject.Find resolves from parent to child.
	/// </summary>
	public const string NAVIGATION_NEXT_BUTTON = "WorldNavigationRight/NextButton";
	public const string NAVIGATION_PREV_BUTTON = "WorldNavigation/PrevButton";
	public const string GAME_WORLD = "GameWorld";
	public const string SCORE_LABEL_CONTAINER = "ScoreLabelContainer";
	public const string NEXT_BRICK_CONTAINER = "NextBricksContainer";
	public const string GUI_TOP_LEFT = "TopLeft";
	public const string GUI_TOP_RIGHT = "TopRight";
	public const string GUI_CAMERA = "GuiCamera";
	public const string MAIN_CAMERA = "Main Camera";
	public const string START_DRIFTING_MESSAGE = "StartDriftingMessage";
	public const string SUBJECT_UI_CONTAINER = "ExamItemListContainer/Container";
	public const string SUBJECT_HOUSE_CONTAINER = "GameWorld/Floor/ExamHouseContainer";
	public const string CHARACTER_CONTAINER = "CharacterContainer";
	public const string FINGER_GESTURES = "FingerGestures";
	public const string PROPS_CONTAINER = "ItemButtons";
	public const string UNDO_BUTTON = "Undo Button";
	public const string ENERGY_BAR = "EnergyProgressBar";
	public const string POWERUP_BUTTONS = "PowerupButtons";
	public const string ENERGY_POTION_BUTTON = "EnergyPotionButton";
}

public class TagName {
	public const string INFINITE = "Infinite";
	public const string EXAM = "Exam";
	public const string WORLD_SELECT = "WorldSelect";
}

/// <summary>
/// 씬 게임오브젝트들을 리스트에 넣고 컨트롤한다.
/// </summary>
public class SceneManager : Singleton<SceneManager> {

	/// <summary>
	/// Keyed by the SceneName constant used to find the object. An entry holds null when Find
	/// located nothing, because Find skips missing and inactive objects.
	/// </summary>
	private Dictionary<string, GameObject> _objDict = new Dictionary<string, GameObject>();

	/// <summary>
	/// Filled once in Awake. Objects tagged later, or inactive at that moment, never appear in
	/// these arrays.
	/// </summary>
	private GameObject[] _worldSelectTags = null;
	private GameObject[] _infiniteTags = null;
	private GameObject[] _examTags = null;

	// Use this for initialization
	void Awake() {
		// Dictionary.Add throws on a repeated key, so each SceneName constant can be added only
		// once.
		_objDict.Add(SceneName.TOP_GUI, GameObject.Find(SceneName.TOP_GUI));
		_objDict.Add(SceneName.MAIN_GUI, GameObject.Find(SceneName.MAIN_GUI));
		_objDict.Add(SceneName.LIFE_FLAG, GameObject.Find(SceneName.LIFE_FLAG));
		_objDict.Add(SceneName.PASS_CONDITION, GameObject.Find(SceneName.PASS_CONDITION));
		_objDict.Add(SceneName.LIMIT_CONDITION, GameObject.Find(SceneName.LIMIT_CONDITION));
		_objDict.Add(SceneName.MAX_HEIGHT_FLAG, GameObject.Find(SceneName.MAX_HEIGHT_FLAG));
		_objDict.Add(SceneName.NAVIGATION_NEXT_BUTTON, GameObject.Find(SceneName.NAVIGATION_NEXT_BUTTON));
        _objDict.Add(SceneName.NAVIGATION_PREV_BUTTON, GameObject.Find(SceneName.NAVIGATION_PREV_BUTTON));
		_objDict.Add(SceneName.NEXT_BRICK_CONTAINER, GameObject.Find(SceneName.NEXT_BRICK_CONTAINER));
		_objDict.Add(SceneName.SCORE_LABEL_CONTAINER, GameObject.Find(SceneName.SCORE_LABEL_CONTAINER));
		_objDict.Add(SceneName.GAME_WORLD, GameObject.Find(SceneName.GAME_WORLD));
		_objDict.Add(SceneName.GUI_TOP_LEFT, GameObject.Find(SceneName.GUI_TOP_LEFT));
		_objDict.Add(SceneName.GUI_TOP_RIGHT, GameObject.Find(SceneName.GUI_TOP_RIGHT));
		_objDict.Add(SceneName.GUI_CAMERA, GameObject.Find(SceneName.GUI_CAMERA));
		_objDict.Add(SceneName.MAIN_CAMERA, GameObject.Find(SceneName.MAIN_CAMERA));
		_objDict.Add(SceneName.SUBJECT_UI_CONTAINER, GameObject.Find(SceneName.SUBJECT_UI_CONTAINER));
		_objDict.Add(SceneName.SUBJECT_HOUSE_CONTAINER, GameObject.Find(SceneName.SUBJECT_HOUSE_CONTAINER));
		_objDict.Add(SceneName.START_DRIFTING_MESSAGE, GameObject.Find(SceneName.START_DRIFTING_MESSAGE));
		_objDict.Add(SceneName.CHARACTER_CONTAINER, GameObject.Find(SceneName.CHARACTER_CONTAINER));
		_objDict.Add(SceneName.FINGER_GESTURES, GameObject.Find(SceneName.FINGER_GESTURES));
		_objDict.Add(SceneName.PROPS_CONTAINER, GameObject.Find(SceneName.PROPS_CONTAINER));
		_objDict.Add(SceneName.UNDO_BUTTON, GameObject.Find(SceneName.UNDO_BUTTON));
		_objDict.Add(SceneName.POWERUP_BUTTONS, GameObject.Find(SceneName.POWERUP_BUTTONS));
		_objDict.Add(SceneName.ENERGY_BAR, GameObject.Find(SceneName.ENERGY_BAR));
		_objDict.Add(SceneName.ENERGY_POTION_BUTTON, GameObject.Find(SceneName.ENERGY_POTION_BUTTON));

		_CheckOutDict();

		_infiniteTags = GameObject.FindGameObjectsWithTag(TagName.INFINITE);
		_examTags = GameObject.FindGameObjectsWithTag(TagName.EXAM);
		_worldSelectTags = GameObject.FindGameObjectsWithTag(TagName.WORLD_SELECT);
	}

	private void _CheckOutDict() {
	}

	public void SetActive(string key, bool active) {
		// A key that was never cached is ignored.
		if (_objDict.ContainsKey(key)) {
			_objDict[key].SetActive(active);
		}
	}

	public GameObject GetObject(string key) {
		if (_objDict.ContainsKey(key)) {
			return _objDict[key];
		}
		// Null both for keys never cached and for objects that Find did not locate in Awake.
		return null;
	}

	public void DebugTagOutput(GameObject[] tags, string tagName) {
		// Logs the tag name, then each object's name, to show what Awake collected.
		Debug.Log("Tags : " + tagName);
		foreach (GameObject obj in tags) {
			Debug.Log("tag name : " + obj.name);
		}
	}

	public void DebugTag() {
		DebugTagOutput(_infiniteTags, "Infinite");
		DebugTagOutput(_examTags, "Exam");
		DebugTagOutput(_worldSelectTags, "WorldSelect");
	}

	/// <summary>
	/// Each group gets true only for its own type. For INFINITE, exam objects go off, infinite and
	/// world-select objects go on, and the main scene goes off.
	/// </summary>
	public void ChangeScene(GameType gameType) {
		_SetExamScene(gameType == GameType.TASK);
		_SetInfiniteScene(gameType == GameType.INFINITE);
		_SetMainScene(gameType == GameType.MAIN);
	}

	private void _SetInfiniteScene(bool active) {
		foreach (GameObject obj in _infiniteTags) {
			obj.SetActive(active);
		}

		foreach (GameObject obj in _worldSelectTags) {
			// The world-select object named Floor is left in its current state in every mode.
			if (obj.name == "Floor") continue;
			obj.SetActive(active);
		}
	}

	private void _SetExamScene(bool active) {
		foreach (GameObject obj in _examTags) {
			obj.SetActive(active);
		}
	}

	private void _SetMainScene(bool active) {
		if (active) {
			// Fires only when both tutorial flags are true or tutorials are disabled in the debug
			// settings.
			if ((Singleton<VarManager>.Instance.GetVar<bool>("TUTORIAL_CONTROLS") &&
			     Singleton<VarManager>.Instance.GetVar<bool>("RETURNING_USER")) ||
                Singleton<SettingsManager>.Instance.debugDisableTutorials) {
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.MAIN_SCENE_ENTERED, null));
			}
			// Selects the world that WorldManager reports as newlyWorldName.
			Singleton<WorldManager>.Instance.SelectWorldByName(Singleton<WorldManager>.Instance.newlyWorldName);
		}

		// The character container stays on for the main scene and also whenever GameManager's
		// current game type is TASK. This reads GameManager, not the ChangeScene argument.
		GetObject(SceneName.CHARACTER_CONTAINER).SetActive(active | (Singleton<GameManager>.Instance.gameType == GameType.TASK));
		// "MainGUI" is the same key as SceneName.MAIN_GUI, so this toggles the cached main GUI
		// object.
		Singleton<SceneManager>.Instance.SetActive("MainGUI", active);
	}


	/// <summary>
	/// Looks up the object by SceneName key and returns its component of type T. The key must be
	/// cached with a non-null object.
	/// </summary>
	public T GetComponent<T>(string key) where T : Component {
		return GetObject(key).GetComponent<T>();
	}
}
