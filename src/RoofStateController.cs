/*
 * Runs the roof-placing phase. It pauses brick spawning, forbids rotation, prepares the roof and
 * stops the music. It shows a drifting message after 1 second, then spawns the roof after 1.7
 * seconds with a permanent heavy shake. Once ROOF_PLACED arrives it stops the shake and moves to
 * BASK half a second later.
 */
using UnityEngine;

public class RoofStateController : BaseStateController {

	private const float _MESSAGE_DELAY = 1f;
	private const float _ROOF_SPAWN_DELAY = 1.7f;
	private const float _MESSAGE_DRIFT_TIME = 1.7f;

	private DriftingMessagePanel _messagePanel;
	/// <summary>
	/// Cleared by Disable so that a message finishing its move-in afterwards does not start
	/// drifting.
	/// </summary>
	private bool _enabled;

	public override void Enable(string prevStateName, object data = null) {
		_enabled = true;

		Singleton<BrickManager>.Instance.PauseSpawn();
		Singleton<VarManager>.Instance.SetVar<int>("RotationAllowed", 0);

		Singleton<BrickManager>.Instance.PrepareRoofSpawn();

		Singleton<AudioManager>.Instance.StopMusic();

		Invoke("_ShowMessage", _MESSAGE_DELAY);

		Invoke("_DoEnable", _ROOF_SPAWN_DELAY);
	}

	/*
	 * Private methods
	 */

	private void _DoEnable() {
		Singleton<BrickManager>.Instance.SpawnRoof();
		Singleton<EventManager>.Instance.DispatchEvent(new ShakeEvent(ShakeEvent.START_PERMANENT_HEAVY_SHAKE));
		// These listeners are added only once the roof exists, so a roof-placed event before the
		// delay is not handled here.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.ROOF_PLACED, _handleRoofPlaced);
		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.OPEN, _HandlePopupOpen);
	}

	/*
	 * Interface methods
	 */

	public override void Disable(string prevStateName) {
		_enabled = false;

		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ROOF_PLACED, _handleRoofPlaced);
			Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.OPEN, _HandlePopupOpen);
		}

		// Cancels whichever of the three timed steps has not run yet; any existing message panel
		// then moves out at once.
		CancelInvoke("_ShowMessage");
		CancelInvoke("_DoEnable");
		CancelInvoke("_GotoNextState");

		if (_messagePanel != null) {
			_messagePanel.StartMoveOut(gameObject, "_HandleMessageMoveOutCompleted", 0f);
		}
	}

	/*
	 * Event handlers
	 */

	private void _handleRoofPlaced(BaseEvent evt) {
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ROOF_PLACED, _handleRoofPlaced);

		Singleton<EventManager>.Instance.DispatchEvent(new ShakeEvent(ShakeEvent.STOP_CURRENT_SHAKE));

		Invoke("_GotoNextState", 0.5f);
	}

	private void _GotoNextState() {
		Singleton<StateManager>.Instance.state = "BASK";
	}

	private void _ShowMessage() {
		GameObject parentObject = GameObject.Find("GameWorld");

		GameObject obj = Singleton<ResourceManager>.Instance.InstantiateByName("DRIFTING_MESSAGE_PANEL", parentObject.transform.position, parentObject);
		WBTools.AddFontChanger(obj);

		// Places the panel 19 units above the stored camera height, at depth 8, in GameWorld's
		// local space.
		float cameraHeight = Singleton<VarManager>.Instance.GetVar<float>("CameraHeight") + 19;
		obj.transform.localPosition = new Vector3(0, cameraHeight, 8);

		string messageText1 = Singleton<LanguageManager>.Instance.GetById("FINISH_YOUR");
		string messageText2 = Singleton<LanguageManager>.Instance.GetById("TOWER");
		_messagePanel = obj.GetComponent<DriftingMessagePanel>();
		_messagePanel.SetMessages(messageText1, messageText2, true);
		_messagePanel.StartMoveIn(gameObject, "_HandleMessageMoveInCompleted", 0f);
	}

	protected virtual void _HandleMessageMoveInCompleted() {
		// If the state was left during the move-in, Disable has already started the move-out, so
		// the drift is skipped.
		if (_enabled) {
			_messagePanel.drifting = true;
			_messagePanel.StartMoveOut(gameObject, "_HandleMessageMoveOutCompleted", _MESSAGE_DRIFT_TIME);
		}
	}

	protected virtual void _HandleMessageMoveOutCompleted() {
		if (_messagePanel != null) {
			Object.Destroy(_messagePanel.gameObject);
		}
	}

	/// <summary>
	/// Any popup opening during this phase pauses the game.
	/// </summary>
	private void _HandlePopupOpen(BaseEvent evt) {
		Singleton<GameManager>.Instance.paused = true;
	}
}
