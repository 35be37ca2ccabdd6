/// <summary>
/// Top-level flow controller that waits for GameManager to be ready, then registers every game
/// state controller and enters START. It routes the Escape key by state: pause during play, quit on
/// the start screens, and a BACK event elsewhere. It also pauses when the application is paused,
/// clears the paused flag when a popup closes with data 0, and credits earned coins at the end of a
/// normal game. Input and app-pause handling stay off while the curtain is closed, which is tracked
/// through the curtain events.
/// </summary>
public class GameFlow : StateManagerFlowController {
	public bool started;

	private bool _curtainClosed;


	protected override void _Init() {
		base._Init();

		// If GameManager has not started, setup waits for GAME_READY after starting it; otherwise
		// setup runs at once.
		if (!Singleton<GameManager>.Instance.started) {
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_READY, new DelegateEventHandler (_HandleGameReady));
			Singleton<GameManager>.Instance.Start();
		} else {
			_HandleGameReady(null);
		}
	}

	protected override void _UpdateController() {
		if (!_curtainClosed) {
			// Ignored while an interstitial ad is open. During INTRO, Escape pauses only when no
			// tutorial is active.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) && !Singleton<AdManager>.Instance.interstitialOpened) {
				string stateName = Singleton<StateManager>.Instance.state;

				if (stateName == "GAME" ||
					(stateName == "INTRO" && !Singleton<TutorialsManager>.Instance.hasActiveTutorial)) {
					pause();
				} else if (stateName == "START" || stateName == "MAIN") {
					UnityEngine.Application.Quit();
				} else {
					if (Singleton<EventManager>.exists) {
						Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BACK, null));
					}
				}
			}
		}
	}

	/// <summary>
	/// Unity calls this both when pausing and when resuming; pause returns early if the game is
	/// already paused.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus) {
		if (!_curtainClosed) {
			string stateName = Singleton<StateManager>.Instance.state;

			if (stateName == "GAME" ||
				(stateName == "INTRO" && !Singleton<TutorialsManager>.Instance.hasActiveTutorial)) {
				pause(true);
			}
		}
	}

	private void _HandleGameReady(BaseEvent evt) {
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_READY, new DelegateEventHandler(_HandleGameReady));

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.NORMAL_GAME_ENDED, new DelegateEventHandler (_HandleNormalEndGame));
		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, new DelegateEventHandler(_HandlePopupClosed));

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CLOSE_CURTAIN, new DelegateEventHandler(_HandleCurtainClosed));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_OPENED, new DelegateEventHandler(_HandleCurtainOpened));

		// Until TUTORIAL_CONTROLS is set, WORLD_1 is forced and the world selector index is synced
		// to it.
		if (!Singleton<VarManager>.Instance.GetVar<bool>("TUTORIAL_CONTROLS")) {
			if (Singleton<WorldManager>.Instance.currentWorld.id != "WORLD_1") {
				Singleton<WorldManager>.Instance.SelectWorldByName("WORLD_1");
				Singleton<WorldSelectManager>.Instance.worldIndex = Singleton<WorldManager>.Instance.currentWorldIndex;
			}
		}

		AddStateController("START", gameObject.AddComponent< StartStateController>());
		AddStateController("MAIN", gameObject.AddComponent< MainStateController>());
		AddStateController("INTRO", gameObject.AddComponent< IntroStateController>());

		AddStateController("GAME", gameObject.AddComponent< GameStateController>());
		AddStateController("PLACE_ROOF", gameObject.AddComponent< RoofStateController>());
		AddStateController("BASK", gameObject.AddComponent< BaskStateController>());

		// The three mission update states share one controller instance.
		AddStateController(new string[] {"MISSION_UPDATE", "MISSION_UPDATE_DONE", "MISSION_UPDATE_DONE_NEXT"}, gameObject.AddComponent<MissionUpdateStateController>());

		AddStateController("PAUSE", gameObject.AddComponent< PauseStateController>());
		AddStateController("TERMINATING", gameObject.AddComponent< TerminatingStateController>());

		// Entered last so that every state controller is registered first.
		Singleton<StateManager>.Instance.state = "START";
	}

	protected override void _Cleanup() {
		base._Cleanup();

		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.NORMAL_GAME_ENDED, new DelegateEventHandler (_HandleNormalEndGame));
			Singleton<EventManager>.Instance.RemoveEventListener (PopupEvent.CLOSED, new DelegateEventHandler (_HandlePopupClosed));

			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CLOSE_CURTAIN, new DelegateEventHandler(_HandleCurtainClosed));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_OPENED, new DelegateEventHandler(_HandleCurtainOpened));
		}
	}

	public void pause(bool instant = false) {
		// This only requests the popup or dialog; the paused flag is cleared in
		// _HandlePopupClosed.
		if (Singleton<GameManager>.Instance.paused) {
			return;
		}

		if (Singleton<GameManager>.Instance.gameType != GameType.TASK) {
			Singleton<EventManager>.Instance.DispatchEvent(new PopupEvent(PopupEvent.REQUEST_OPEN, "Pause", instant));
		} else {
			Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CREATED", DialogType.PAUSE_TASK));
		}
	}

	private void _HandlePopupClosed(BaseEvent evt) {
		// The event data must be a boxed int, or the cast throws.
		if ((int) evt.data == 0) {
			Singleton<GameManager>.Instance.paused = false;
		}
	}

	private void _HandleNormalEndGame (BaseEvent evt) {
		// Earned coins go to both the Coins balance and the CoinSum total: 25 earned on 100 Coins
		// gives 125.
		Singleton<VarManager>.Instance.AddToVar<int> ("Coins", Singleton<VarManager>.Instance.GetVar<int>("CoinsEarned"));
		Singleton<VarManager>.Instance.AddToVar<int> ("CoinSum", Singleton<VarManager>.Instance.GetVar<int>("CoinsEarned"));
	}

	private void _HandleCurtainClosed(BaseEvent evt) {
		_curtainClosed = true;
	}

	private void _HandleCurtainOpened(BaseEvent evt) {
		_curtainClosed = false;
	}
}
