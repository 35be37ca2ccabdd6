/// <summary>
/// The game's screen state. Every change is dispatched as StateEvent.CHANGE with the new and the
/// previous state and the data it was entered with; GameFlow switches its controllers on it.
/// </summary>
public class StateManager : Singleton<StateManager> {

	private string _state;

	/// <summary>
	/// Starts with no state; nothing is dispatched.
	/// </summary>
	public void Init() {
		_state = null;
	}

	/// <summary>
	/// Setting the state is ChangeState without data; setting the current state again re-enters it.
	/// </summary>
	public string state {
		get { return _state; }
		set { ChangeState(value); }
	}

	/// <summary>
	/// The data goes to the new state's controller, e.g. the state MISSION_UPDATE moves on to.
	/// </summary>
	public void ChangeState(string stateIn, object dataIn = null) {
		string prevState = _state;
		_state = stateIn;
		Singleton<EventManager>.Instance.DispatchEvent(new StateEvent(StateEvent.CHANGE, _state, prevState, dataIn));
	}
}
