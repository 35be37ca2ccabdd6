/*
 * Describes one world: its levels, tower tuning values and unlock targets, with progress kept in
 * VarManager variables that are also registered with SaveDataManager. The variable named by the
 * world id holds how many levels are done and selects currentLevel and previousLevel; DoLevelUp
 * applies the current level's rewards and advances that count. Unlocking comes from the inherited
 * objective targets, alongside an UnlockShown flag whose setter dispatches WORLD_UNLOCK_SHOWN.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class World : Objective {
	// basic info
	private string _houseName;
	private List<WorldLevel> _worldLevels;
	
	// tower info
	private float _dropSpeed;
	private float _windForce;
	private int _enemyStartHeight;
	private int _enemyHeightIncreaseMin;
	private int _enemyHeightIncreaseMax;
	private int _enemyBaseLevel;
	
	// calculated info
	private int _totalLevelValue;
	
	public World(string worldIdIn, string houseNameIn, List<WorldLevel> worldLevelsIn, ObjectiveTarget[] unlockTargets = null, float dropSpeedIn = 1.5f, float windForceIn = 1.5f, int enemyStartHeightIn = 19, int enemyHeightIncreaseMinIn = 6, int enemyHeightIncreaseMaxIn = 9, int enemyBaseLevelIn = 0) : base(worldIdIn, true) {
		_houseName = houseNameIn;
		_worldLevels = worldLevelsIn;
		_dropSpeed = dropSpeedIn;
		_windForce = windForceIn;
		_enemyStartHeight = enemyStartHeightIn;
		_enemyHeightIncreaseMin = enemyHeightIncreaseMinIn;
		_enemyHeightIncreaseMax = enemyHeightIncreaseMaxIn;
		_enemyBaseLevel = enemyBaseLevelIn;

		// Each level's startValue is the sum of the levelValue of all levels before it; e.g.
		// values 10, 20, 30 give start values 0, 10, 30 and a total of 60.
		if (_worldLevels != null) {
			foreach (WorldLevel worldLevel in _worldLevels) {
				worldLevel.startValue = _totalLevelValue;
				_totalLevelValue += worldLevel.levelValue;
			}
		}

		// Completed-level count for this world, starting at 0.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>(id, 0));
		Singleton<SaveDataManager>.Instance.RegisterVar(id);
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent(id);

		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>(id+"BricksEarned", 0));
		Singleton<SaveDataManager>.Instance.RegisterVar(id+"BricksEarned");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent(id+"BricksEarned");

		// register unlock shown
		bool addedTarget = false;
		if (unlockTargets != null) {
			foreach (ObjectiveTarget target in unlockTargets) {
				AddTarget(target);
				addedTarget = true;
			}
		}
		// Starts true when no unlock target was added, so a world with nothing to unlock never has
		// a pending unlock; otherwise false until set.
		Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>(id+"UnlockShown", !addedTarget));
		Singleton<SaveDataManager>.Instance.RegisterVar(id+"UnlockShown");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent(id+"UnlockShown");
	}
	
	public string houseName {
		get {
			return _houseName;
		}
	}
	
	public float dropSpeed {
		get {
			return _dropSpeed;
		}
	}
	
	public float windForce {
		get {
			return _windForce;
		}
	}
	
	public int enemyStartHeight {
		get {
			return _enemyStartHeight;
		}
	}
	
	public int enemyHeightIncreaseMin {
		get {
			return _enemyHeightIncreaseMin;
		}
	}
	
	public int enemyHeightIncreaseMax {
		get {
			return _enemyHeightIncreaseMax;
		}
	}
	
	public int enemyBaseLevel {
		get {
			return _enemyBaseLevel;
		}
	}
	
	public int totalLevelValue {
		get {
			return _totalLevelValue;
		}
	}
	
	public int levelCount {
		get {
			if (_worldLevels == null) return 0;
			return _worldLevels.Count;
		}
	}
	
	public bool finalLevelCompleted {
		get {
			// True once the stored count reaches the number of levels; from then on currentLevel
			// returns null.
			return (Singleton<VarManager>.Instance.GetVar<int>(id) >= levelCount);
		}
	}
	
	public bool unlocked {
		get {
			return isCompleted;
		}
	}
	
	public bool unlockShown {
		get {
			return Singleton<VarManager>.Instance.GetVar<bool>(id+"UnlockShown");
		}
		set {
			Singleton<VarManager>.Instance.SetVar<bool>(id+"UnlockShown", value);
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.WORLD_UNLOCK_SHOWN, this));
		}
	}

	private WorldLevel _GetWorldLevelByIndex(int index) {
		if (_worldLevels != null && index >= 0 && index < _worldLevels.Count) {
			return _worldLevels[index];
		}
		return null;
	}
	
	public string GetName() {
		return Singleton<LanguageManager>.Instance.GetById(id);
	}
	
	public WorldLevel previousLevel {
		get {
			// One below the stored count, so null while no level is completed.
			int index = Singleton<VarManager>.Instance.GetVar<int>(id) - 1;
			return _GetWorldLevelByIndex(index);
		}
	}
	
	public WorldLevel currentLevel {
		get {
			int index = Singleton<VarManager>.Instance.GetVar<int>(id);
			return _GetWorldLevelByIndex(index);
		}
	}
	
	/// <summary>
	/// Call only while the stored count is below levelCount, since currentLevel is null otherwise.
	/// The level's rewards are applied before the count is raised, so currentLevel still refers to
	/// the level being completed.
	/// </summary>
	public void DoLevelUp() {
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.WORLD_LEVEL_COMPLETED, null));

		currentLevel.DoLevelUp();
		Singleton<VarManager>.Instance.AddToVar<int>(id, 1);
	}
}
