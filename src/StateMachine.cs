/// <summary>
/// A state name with the data it was entered with; tells its listener of every change, with the
/// state left behind.
/// </summary>
public class StateMachine {

	public delegate void StateChangeHandler(string stateName, string prevStateName, object data);
	public event StateChangeHandler StateChanged;

	private string _state;
	private object _stateData;

	public string state {
		get { return _state; }
		set { ChangeState(value); }
	}

	public object stateData {
		get { return _stateData; }
	}

	public void ChangeState(string stateIn, object dataIn = null) {
		string prevState = _state;
		_state = stateIn;
		_stateData = dataIn;
		if (StateChanged != null) {
			StateChanged(_state, prevState, dataIn);
		}
	}
}
