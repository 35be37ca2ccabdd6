using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a StateController per state name and hands over between them on a state change: the old
/// one is disabled, the new one enabled. One controller may serve several states.
/// </summary>
public class StateFlowController : MonoBehaviour {

	private Dictionary<string, StateController> _stateControllers = new Dictionary<string, StateController>();
	protected StateController _stateController;

	protected virtual void _Init() {}

	protected virtual void _UpdateController() {}

	protected virtual void _Cleanup() {}

	private void Update() {
		_UpdateController();
	}

	private void OnDestroy() {
		_Cleanup();
	}

	/// <summary>
	/// The controller stays disabled until its state is entered.
	/// </summary>
	protected virtual void AddStateController(string state, StateController stateController) {
		_stateControllers[state] = stateController;
		stateController.enabled = false;
	}

	protected void AddStateController(string[] states, StateController stateController) {
		foreach (string state in states) {
			AddStateController(state, stateController);
		}
	}

	/// <summary>
	/// Disable gets the state left, Enable the state left and the data the new state came with. A
	/// state without a controller leaves none enabled.
	/// </summary>
	protected void _ChangeStateController(string stateName, string prevStateName, object data) {
		if (_stateController != null) {
			_stateController.Disable(prevStateName);
			_stateController.enabled = false;
		}
		_stateControllers.TryGetValue(stateName, out _stateController);
		if (_stateController != null) {
			_stateController.enabled = true;
			_stateController.Enable(prevStateName, data);
		}
	}
}
