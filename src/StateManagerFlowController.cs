/// <summary>
/// The flow controller of the game's screens: follows StateManager through StateEvent.CHANGE.
/// Starts once every object of the scene is there.
/// </summary>
public class StateManagerFlowController : StateFlowController {

	private void Start() {
		_Init();
	}

	protected override void _Init() {
		Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, new DelegateEventHandler(_HandleStateChange));
	}

	protected override void _Cleanup() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, new DelegateEventHandler(_HandleStateChange));
		}
	}

	private void _HandleStateChange(BaseEvent evt) {
		StateEvent stateEvent = (StateEvent) evt;
		_ChangeStateController(stateEvent.stateName, stateEvent.prevStateName, evt.data);
	}
}
