/// <summary>
/// A flow controller with a state machine of its own, as a brick has. Starts when added or
/// instantiated, so its controllers are there before anyone changes its state.
/// </summary>
public class StateMachineFlowController : StateFlowController {

	private StateMachine _stateMachine = new StateMachine();

	public StateMachine stateMachine {
		get { return _stateMachine; }
	}

	private void Awake() {
		_Init();
	}

	protected override void _Init() {
		_stateMachine.StateChanged += _ChangeStateController;
	}
}
