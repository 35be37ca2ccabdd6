using UnityEngine;

/// <summary>
/// The behaviour of one or more states, added to its flow controller's GameObject. Enabled while
/// one of its states is current, when UpdateController runs every frame.
/// </summary>
public class StateController : MonoBehaviour {

	protected StateFlowController _stateFlowController;

	/// <summary>
	/// Runs when added, before the first Enable.
	/// </summary>
	private void Awake() {
		_stateFlowController = GetComponent<StateFlowController>();
		_Init();
	}

	private void Update() {
		UpdateController();
	}

	protected virtual void _Init() {}

	public virtual void Enable(string prevStateName, object data = null) {}

	public virtual void Disable(string prevStateName) {}

	public virtual void UpdateController() {}
}
