/*
 * Handles the pause state and remembers the state it paused from. While active it listens for
 * back, restart and quit requests. Back returns to the remembered state and closes the top popup.
 * Restart and quit dispatch END_GAME then ABORT_GAME_ENDED before the base handler runs, and quit
 * first saves and posts level info.
 */
using UnityEngine;

public class PauseStateController : BaseStateController {

	private string _prevState;

	public override void Enable(string prevStateName, object data = null) {
		base.Enable(prevStateName, data);
		_prevState = prevStateName;

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BACK, _HandleBack);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REQUEST_RESTART, _HandleRestart);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REQUEST_QUIT, _HandleQuitGame);
	}

	public override void Disable(string prevStateName) {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACK, _HandleBack);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REQUEST_RESTART, _HandleRestart);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REQUEST_QUIT, _HandleQuitGame);
			// Also removes the popup-closed listeners _DoRestart and _DoQuitGame, which this class
			// does not add directly.
			Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _DoRestart);
			Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _DoQuitGame);
		}
	}

	/*
	 * Event handlers
	 */

	private void _HandleBack(BaseEvent evt) {
		// Unsubscribed before the state change so that one back press is handled only once.
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACK, _HandleBack);
		Singleton<StateManager>.Instance.state = _prevState;
		Singleton<PopupManager>.Instance._CloseTopPopup();
	}

	protected override void _HandleRestart(BaseEvent evt) {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.END_GAME));
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ABORT_GAME_ENDED));
		base._HandleRestart(evt);
	}

	protected override void _HandleQuitGame(BaseEvent evt) {
		Singleton<LogUtil>.Instance.SaveLevelInfo(true, false, true);
		Singleton<HttpBusiness>.Instance.PostLevelInfo();

		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.END_GAME));
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ABORT_GAME_ENDED));

		base._HandleQuitGame(evt);
	}
}
