/*
 * Shared base for the game's state controllers. It records which state it was entered from and
 * starts a round once per GameFlow run. Before each round it rebuilds the per-round values in the
 * global variable store, then resets the tower, brick and power-up managers. Restart and quit
 * requests take the same path: reset, broadcast RESET_GAME, close the top popup, then change state
 * once that popup reports CLOSED. A _blocked flag, cleared on each Enable, lets such a request act
 * only once per activation.
 */
using System.Collections;
using UnityEngine;


public class BaseStateController : StateController {

	protected ZoomCamera _zoomCamera;

	protected string _prevStateName;
	/// <summary>
	/// Set by the first restart or quit request so repeated taps before the popup closes are
	/// ignored.
	/// </summary>
	protected bool _blocked;

	protected override void _Init() {
		_zoomCamera = Camera.main.gameObject.GetComponent<ZoomCamera>();
	}

	public override void Enable(string prevStateName, object data = null) {
		_prevStateName = prevStateName;
		_blocked = false;
	}

	public override void Disable(string prevStateName) {}

	protected void _StartGame() {
		// _Reset clears started, which is why started is set back to true right after it.
		if (!_gameFlow.started) {
			_Reset();
			_gameFlow.started = true;
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.START_GAME, null));
			Singleton<AudioManager>.Instance.ChangeBackgroundMusic();
		}
	}

	protected void _Reset() {
		_gameFlow.started = false;

		float a = Singleton<SettingsManager>.Instance.dropDownSpeedParameterA;
		float b = Singleton<SettingsManager>.Instance.dropDownSpeedParameterB;
		float c = Singleton<SettingsManager>.Instance.dropDownSpeedParameterC;

		// The speed works out to a*b + c, since the exponent of 1 and the * 1f leave b unchanged;
		// for a=2, b=3, c=1 it stores 7.
		Singleton<VarManager>.Instance.SetVar<float>("BrickDropSpeed", a * Mathf.Pow(b, 1f) * 1f + c);

		Singleton<VarManager>.Instance.SetVar<float>("WindForce", Singleton<SettingsManager>.Instance.windForce);

		if (Singleton<SettingsManager>.Instance.debugHighEnemyFreq) {
			Singleton<VarManager>.Instance.SetVar<int>("EnemyStartHeight", 10);
			Singleton<VarManager>.Instance.SetVar<int>("EnemyHeightIncreaseMin", 1);
			Singleton<VarManager>.Instance.SetVar<int>("EnemyHeightIncreaseMax", 2);
		} else {
			Singleton<VarManager>.Instance.SetVar<int>("EnemyStartHeight", Singleton<WorldManager>.Instance.currentWorld.enemyStartHeight);
			Singleton<VarManager>.Instance.SetVar<int>("EnemyHeightIncreaseMin", Singleton<WorldManager>.Instance.currentWorld.enemyHeightIncreaseMin);
			Singleton<VarManager>.Instance.SetVar<int>("EnemyHeightIncreaseMax", Singleton<WorldManager>.Instance.currentWorld.enemyHeightIncreaseMax);
		}

		Singleton<VarManager>.Instance.SetVar<int>("EnemyBaseLevel", Singleton<WorldManager>.Instance.currentWorld.enemyBaseLevel);

		Singleton<VarManager>.Instance.SetVar<int>("Zoom", 0);

		int healthPU = Singleton<VarManager>.Instance.GetVar<int>("UpgradableHealth");
		// Only upgrade levels above 2 add health: startHealth 3 with UpgradableHealth 4 gives 5,
		// while levels 0 to 2 give 3. MaxHealth is read back so both start equal.
		Singleton<VarManager>.Instance.SetVar<int>("Health", Singleton<SettingsManager>.Instance.startHealth + (healthPU > 2 ? healthPU - 2 : 0));
		Singleton<VarManager>.Instance.SetVar<int>("MaxHealth", Singleton<VarManager>.Instance.GetVar<int>("Health"));

		Singleton<VarManager>.Instance.SetVar<float>("CameraHeight", 0f);
		Singleton<VarManager>.Instance.SetVar<float>("CameraOffset", 0f);
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", false);
		// Mana grows linearly with the upgrade level: startMana 10, UpgradableMana 2 and 5 per
		// level give 20, which is also copied to MaxMana.
		Singleton<VarManager>.Instance.SetVar<int>("Mana", Singleton<SettingsManager>.Instance.startMana + Singleton<VarManager>.Instance.GetVar<int>("UpgradableMana") * Singleton<SettingsManager>.Instance.manaIncreasePerLevel);
		Singleton<VarManager>.Instance.SetVar<int>("MaxMana", Singleton<VarManager>.Instance.GetVar<int>("Mana"));
		Singleton<VarManager>.Instance.SetVar<int>("LevelBeginTime", Singleton<LogUtil>.Instance.GetTimeStamp());
		Singleton<VarManager>.Instance.SetVar<int>("NEED_DIAMOND_IN_GAME", 1);
		Singleton<VarManager>.Instance.SetVar<int>("GOLDEN_MULTIPLIER", 0);

		Singleton<SpecialTowerLevelManager>.Instance.Reset();
		Singleton<TowerLevelManager>.Instance.Reset();
		Singleton<BrickManager>.Instance.Reset();
		Singleton<PowerUpManager>.Instance.Reset();

		// The camera zoom is kept when the previous state was MAIN and reset from any other state.
		if (_prevStateName != "MAIN") {
			_zoomCamera.Reset();
		}
	}

	/// <summary>
	/// The name must match an active object, because GameObject.Find only finds active ones.
	/// </summary>
	protected void _MoveUIElement(string gameObjectName, int xOffset = 0, int yOffset = 0) {
		_MoveUIElement(GameObject.Find(gameObjectName), xOffset, yOffset);
	}

	/// <summary>
	/// Tweens the local position by the offsets over 0.75 s, and ignoretimescale lets it move while
	/// Time.timeScale is 0. An object at (100, 50) with xOffset -200 ends at (-100, 50).
	/// </summary>
	protected void _MoveUIElement(GameObject gameObject, int xOffset = 0, int yOffset = 0) {
		Vector3 restPos = gameObject.transform.localPosition;
		restPos.x += xOffset;
		restPos.y += yOffset;

		Hashtable parameters = new Hashtable();
		parameters.Add("time", 0.75f);
		parameters.Add("islocal", true);
		parameters.Add("position", restPos);
		parameters.Add("ignoretimescale", true);

		iTween.MoveTo(gameObject, parameters);
	}

	protected virtual void _HandleRestart(BaseEvent evt) {
		if (_blocked) {
			return;
		}
		_blocked = true;

		// Values are reset before RESET_GAME is sent so listeners see the fresh round. The state
		// change waits for the top popup to report CLOSED.
		_Reset();

		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESET_GAME, null));

		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, new DelegateEventHandler (_DoRestart));
		Singleton<PopupManager>.Instance._CloseTopPopup();
	}

	protected virtual void _DoRestart(BaseEvent evt) {
		// Unregisters itself first so later popup closes do not change state again. Pending
		// missions route through MISSION_UPDATE with INTRO passed as the follow-up state;
		// otherwise INTRO is entered directly.
		Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, new DelegateEventHandler (_DoRestart));
		string targetStateName = "INTRO";
		if (Singleton<MissionManager>.Instance.hasMissionsToFinish) {
			Singleton<StateManager>.Instance.ChangeState("MISSION_UPDATE", targetStateName);
		} else {
			Singleton<StateManager>.Instance.state = targetStateName;
		}
	}

	protected virtual void _HandleQuitGame(BaseEvent evt) {
		if (_blocked) {
			return;
		}
		_blocked = true;

		_Reset();

		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESET_GAME, null));

		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, new DelegateEventHandler (_DoQuitGame));
		Singleton<PopupManager>.Instance._CloseTopPopup();
	}

	protected virtual void _DoQuitGame(BaseEvent evt) {
		Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, new DelegateEventHandler (_DoQuitGame));
		// Same flow as _DoRestart, but the destination is MAIN.
		string targetStateName = "MAIN";
		if (Singleton<MissionManager>.Instance.hasMissionsToFinish) {
			Singleton<StateManager>.Instance.ChangeState("MISSION_UPDATE", targetStateName);
		} else {
			Singleton<StateManager>.Instance.state = targetStateName;
		}
	}

	protected GameFlow _gameFlow {
		get {
			return _stateFlowController as GameFlow;
		}
	}
}
