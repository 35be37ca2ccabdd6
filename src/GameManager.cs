/*
 * Boots every game subsystem once, on a manager kept alive across scene loads, by running command
 * objects in a fixed order, then announces GAME_READY a tenth of a second later. After that it
 * reacts to events: brick loss lowers Health, and a stats reset wipes and re-initialises progress.
 * The paused property freezes time and looping audio. Setting gameType switches scenes, and the
 * companion InstanceController tells listeners whether they belong to the current game type.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameManager : Singleton<GameManager> {

	private GameType _gameType;
	private InstanceController _icontroller;
	private bool _initialized = false;
	private bool _paused = false;
	
	public GameType gameType {
		get {
			return _gameType;
		}
		set {
			// Only a changed value triggers a scene change; assigning the current type does
			// nothing.
			if (value != _gameType) {
				_gameType = value;
				Singleton<SceneManager>.Instance.ChangeScene (_gameType);
			}
		}
	}
	
	private void Awake(){
		// Survives scene loads, so the state, listeners and InstanceController set up here outlive
		// the scene changes that gameType triggers.
		DontDestroyOnLoad (transform.gameObject);
		_icontroller = this.gameObject.AddComponent<InstanceController>();

	}

	private void OnDestroy(){
		_RemoveEventListeners ();
	}
	
	public void Start () {
		// _Init runs at most once per manager, and started reports whether it has.
		if (!_initialized) {
			_Init ();
		}
	}
	
	private void _Init(){
		_initialized = true;

		// NGUI uses Update() calls when anchors are updated, which
		// can end up causing us to hold the framerate at 50% or less.
		// To fix this we disable vsync and set the frame rate.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;
		
		// State becomes LOADING before any command runs. The commands execute synchronously in the
		// listed order, so a later command sees whatever earlier ones have set up.
		Singleton<StateManager>.Instance.Init ();
		Singleton<StateManager>.Instance.state = "LOADING";

		new InitVarsCommand ().Execute ();
		new InitSaveDataCommand ().Execute ();
		new InitWorldsCommand ().Execute ();
		new InitStatisticsCommand ().Execute ();
		new InitEnemyCommand ().Execute ();
		new InitPowerUpsCommand ().Execute ();
		new InitHousesCommand ().Execute ();
		new InitTutorialsCommand ().Execute ();
		new InitWardrobeCommand ().Execute ();
		new InitStaffsCommand ().Execute ();
		new InitMissionsCommand ().Execute ();
		new InitPopupsCommand ().Execute ();
		new InitResourcesCommand ().Execute ();
		new InitAudioCommand ().Execute ();
		new InitMenuCommand ().Execute ();
		new InitSuggestionsCommand ().Execute ();
		new InitTowerLevelsCommand ().Execute ();
		new InitColorsCommand ().Execute ();
		new InitSocialCommand ().Execute ();
		new InitRatingsCommand ().Execute ();
		new InitFontsCommand ().Execute ();
		new InitLeaderboardCommand ().Execute ();

		// Static settings decide if we need to init achievements or not
		if (Singleton<SettingsManager>.Instance.useAchievements) {
			new InitAchievementsCommand ().Execute ();
		}

		new InitCameraShakesCommand ().Execute ();
		// Saved data loads after all the Init commands above, and the debug unlock below runs
		// after it, so the unlock writes over loaded values.
		new LoadSaveDataCommand ().Execute ();
		new InitLanguageCommand ().Execute();

		// Check settings debugFullUnlock, and unlock PowerUps
		if (Singleton<SettingsManager>.Instance.debugFullUnlock) {
			_SetFullUnlock();
		}

		new RegisterLeaderboardScoreEventsCommand ().Execute ();
		new SyncLeaderboardsCommand ().Execute ();
		new InitContentCommand ().Execute ();
		new InitAnalyticsCommand ().Execute ();
		// Listeners are registered only after every command has run, so events raised during
		// start-up reach none of these handlers.
		_AddEventListeners ();
		// The coroutine is started by name, so the method must keep the name WaitToStart.
		StartCoroutine ("WaitToStart");
	}
	
	private IEnumerator WaitToStart(){
		// WaitForSeconds uses scaled time, so while Time.timeScale is 0 this delay does not
		// elapse.
		yield return new WaitForSeconds (0.1f);
		Singleton<EventManager>.Instance.DispatchEvent (new GameEvent (GameEvent.GAME_READY));
	}

	private void _AddEventListeners(){
		Singleton<EventManager>.Instance.AddEventListener (GameEvent.BRICK_DISCARDED, _HandleHealthDown);
		Singleton<EventManager>.Instance.AddEventListener (GameEvent.BRICK_DROPPED, _HandleHealthDown);
		Singleton<EventManager>.Instance.AddEventListener (GameEvent.RESET_STATS, _HandleResetStats);
		Singleton<EventManager>.Instance.AddEventListener (GameEvent.DEBUG_LOSE_LIFE, _HandleLoseLife);
	}
	
	private void _RemoveEventListeners(){
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.BRICK_DISCARDED, _HandleHealthDown);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.BRICK_DROPPED, _HandleHealthDown);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.RESET_STATS, _HandleResetStats);
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.DEBUG_LOSE_LIFE, _HandleLoseLife);
		}
	}
	
	/// <summary>
	/// Dropped and discarded bricks each cost one Health. There is no loss during an INTRO-state
	/// tutorial that disables health, or while the reward stage is active.
	/// </summary>
	private void _HandleHealthDown(BaseEvent evt){
		if (Singleton<TutorialsManager>.Instance.hasActiveTutorial && !Singleton<TutorialsManager>.Instance.currentTutorial.healthEnabled && Singleton<StateManager>.Instance.state == "INTRO") {
			return;
		}

		if (Singleton<RewardStage>.Instance.inStage) {
			return;
		}

		int health = Singleton<VarManager>.Instance.GetVar<int>("Health") - 1;
		// Clamps at zero: Health 1 becomes 0, and 0 stays 0 rather than becoming -1.
		if (health < 0) {
			health = 0;		
		}
		Singleton<VarManager> .Instance.SetVar<int>("Health", health);
	}

	private void _HandleLoseLife(BaseEvent evt){
	}


	public bool started {
		get {
			return _initialized;
		}
	}
	
	public bool paused {
		get {
			return _paused;
		}
		set {
			// Setting the current value returns early, so PAUSE or RESUME is dispatched only on a
			// real change.
			if (_paused == value) {
				return;
			}
			
			_paused = value;
			if (value) {
				// A time scale of 0 stops scaled time, so FixedUpdate-driven movement halts until
				// resuming sets it back to 1.
				Time.timeScale = (0);
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.PAUSE));
				Singleton<AudioManager>.Instance.PauseAllLoopingSounds();
			} else {
				Time.timeScale = 1;
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESUME));
				Singleton<AudioManager>.Instance.ResumeAllLoopingSounds();
			}
		}
	}

	/// <summary>
	/// Wipes progress. It clears save data, resets variables while passing the listed keys to
	/// VarManager, and resets or re-initialises the mission, level, house, wardrobe, staff and
	/// world-select managers.
	/// </summary>
	private void _HandleResetStats(BaseEvent evt){
		Singleton<SaveDataManager>.Instance.Clear ();
		// Save-event handling stays suspended through the re-initialisation below. It is switched
		// back on, right after saving, only when debugFullUnlock is off.
		Singleton<SaveDataManager>.Instance.suspendEventHandling = true;

		// Set this flag to prevent intro popups when worlds are reset
		Singleton<MissionManager>.Instance.ignoreWorldChange = true;

		Singleton<VarManager>.Instance.Reset (new List<string> {"RESTORED_SAVE_DATA", "SELECTED_LANGUAGE", "LAST_LANGUAGE_UPDATE", "DONT_ASK_FOR_RATE_AGAIN", "TIME_OF_RATE_REQUEST", "QUALITY_POPUP_SHOWN", "NOT_GENUINE_POPUP_SHOWN"});
		Singleton<MissionManager>.Instance.Reset ();
		Singleton<WizardLevelManager>.Instance.Init ();
		Singleton<HouseManager>.Instance.Init ();

		Singleton<WardrobeManager>.Instance.Init ();
		Singleton<StaffManager>.Instance.Init ();
		Singleton<WorldSelectManager>.Instance.Reset ();

		// Do NOT invoke these methods when debugFullUnlock is switched on
		if (!Singleton<SettingsManager>.Instance.debugFullUnlock) {
			Singleton<SaveDataManager>.Instance.Save();	
			Singleton<SaveDataManager>.Instance.suspendEventHandling = false;
		}
		Singleton<EventManager>.Instance.DispatchEvent (new GameEvent (GameEvent.BACK));
		Singleton<EventManager>.Instance.DispatchEvent (new GameEvent (GameEvent.BACK));
	}

	// For debug only
	private void _SetFullUnlock(){
		Singleton<SaveDataManager>.Instance.suspendEventHandling = true;

		// Set this flag to prevent intro popups when worlds are reset
		Singleton<MissionManager>.Instance.ignoreWorldChange = true;

		// Power-up level 3 for the worlds that carry a power-up; master missions are left
		// uncounted.
		_openWorlds(3, false);	// Full power-up level, no master missions.

		Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_ENDLESS", true);

		// full power ups
		Singleton<VarManager>.Instance.SetVar<int>("UpgradableMana", 6);
		Singleton<VarManager>.Instance.SetVar<int>("UpgradableHealth", 3);
		// End full power ups

		Singleton<MissionManager>.Instance.ignoreWorldChange = false;
	}

	/// <summary>
	/// Marks every enemy type as ended three times with its introduction shown. It then unlocks the
	/// five worlds in order, each with its tutorials and its power-up; WORLD_1 has no power-up.
	/// </summary>
	private void _openWorlds(int powerUpLevel = 0, bool completeMasterMissions = false)
	{
		Singleton<VarManager>.Instance.SetVar<float>("EnemySpeedUp_End_Count_Total", 3);
		Singleton<VarManager>.Instance.SetVar<float>("EnemyIce_End_Count_Total", 3);
		Singleton<VarManager>.Instance.SetVar<float>("EnemyInvisible_End_Count_Total", 3);
		Singleton<VarManager>.Instance.SetVar<float>("EnemyLarge_End_Count_Total", 3);
		Singleton<VarManager>.Instance.SetVar<float>("EnemyObstacle_End_Count_Total", 3);

		Singleton<VarManager>.Instance.SetVar<bool>("EnemySpeedUpINTRODUCTION_SHOWN", true);
		Singleton<VarManager>.Instance.SetVar<bool>("EnemyIceINTRODUCTION_SHOWN", true);
		Singleton<VarManager>.Instance.SetVar<bool>("EnemyInvisibleINTRODUCTION_SHOWN", true);
		Singleton<VarManager>.Instance.SetVar<bool>("EnemyLargeINTRODUCTION_SHOWN", true);
		Singleton<VarManager>.Instance.SetVar<bool>("EnemyObstacleINTRODUCTION_SHOWN", true);
		
		_UnlockWorld("WORLD_1", new [] { "TUTORIAL_CONTROLS", "TUTORIAL_MANA", "TUTORIAL_MISSIONS" }, null, powerUpLevel, completeMasterMissions);
		_UnlockWorld("WORLD_2", new [] { "TUTORIAL_PETRIFY_MAGIC" }, "UpgradableStabilize", powerUpLevel, completeMasterMissions);
		_UnlockWorld("WORLD_3", new [] { "TUTORIAL_GOLDEN_MAGIC" }, "UpgradableGoldenBricks", powerUpLevel, completeMasterMissions);
		_UnlockWorld("WORLD_4", new [] { "TUTORIAL_TOWER_PIECE_MAGIC" },  "UpgradableMiniBase", powerUpLevel, completeMasterMissions);
		_UnlockWorld("WORLD_5", new [] { "TUTORIAL_SHAPE_SHIFTER_MAGIC" }, "UpgradableLongBricks", powerUpLevel, completeMasterMissions);
	}

	/// <summary>
	/// Sets the world variable to 2 when master missions are completed and to 1 otherwise, then
	/// flags its unlock popup and tutorials as shown.
	/// </summary>
	private static void _UnlockWorld(string worldName, string[] tutorials, string powerUpId = null, int powerUpLevel = 0, bool completeMasterMissions = false){
		Singleton<VarManager>.Instance.SetVar<int>(worldName, completeMasterMissions ? 2 : 1);
		Singleton<VarManager>.Instance.SetVar<bool>(worldName + "UnlockShown", true);
		foreach (string id in tutorials) {
			Singleton<VarManager>.Instance.SetVar<bool>(id, true);
		}
		
		MissionSet set = Singleton<MissionManager>.Instance.GetMissionSetForWorld (worldName);
		if (set != null) {
			foreach (Mission mission in set.missions) {
				// Each counted mission adds one to its own variable, to the world's BricksEarned
				// and to the global total. A world with four missions, one of them a master
				// mission, adds 3 when completeMasterMissions is false and 4 when it is true. A
				// world without a mission set gets no bricks.
				if (!mission.isMasterMission || completeMasterMissions ) {
					Singleton<VarManager>.Instance.SetVar<int>(mission.id + Mission.STARS_TO_SHOW, 0);
					Singleton<VarManager>.Instance.AddToVar<int>(worldName + "BricksEarned", 1);
					Singleton<VarManager>.Instance.AddToVar<int>("BricksEarned", 1);
					Singleton<VarManager>.Instance.AddToVar<int>(mission.id, 1);
				}
			}
		}
		
		// Unlock powerups (after missions are completed to avoid unlock powerup popups)
		if (powerUpId != null) {
			Singleton<VarManager>.Instance.SetVar<int> (powerUpId, powerUpLevel);
		}

	}
	
	private void _buyItem(string varName) {
		Singleton<VarManager>.Instance.SetVar<bool> (varName, true);
	}

	public bool NeedToListen(Type type){
		return _icontroller.NeedToListen (type);
	}
}

/// <summary>
/// Maps listener types to the GameType they are limited to. NeedToListen is true for unmapped
/// types; for mapped ones it is true only while the current game type matches, so TowerLevelManager
/// listens only in INFINITE games.
/// </summary>
public class InstanceController: MonoBehaviour{
	private Hashtable _instances = new Hashtable();

	public bool NeedToListen(Type type){
		if (_instances.ContainsKey (type)) {
			return (GameType)_instances[type] == Singleton<GameManager>.Instance.gameType;
		}
		return true;
	}

	private void Start(){
		// The mapping is added in Start, so until then NeedToListen returns true for every type.
		_instances.Add(typeof(TowerLevelManager), GameType.INFINITE);
	}
}
