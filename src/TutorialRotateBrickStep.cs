/*
 * Panel step that allows rotation when its panel opens and closes the panel after two more
 * rotations.
 */
using UnityEngine;

public class TutorialRotateBrickStep : TutorialPanelStep {
	
	private bool _done = false;
	/// <summary>
	/// The maximum keeps Rotates minus this from reaching 2 before the panel opens; after that, a
	/// count of 4 at opening means done at 6.
	/// </summary>
	private int _startRotations = int.MaxValue;
	private static int _STEPS_REQUIRED = 2;
		
	public TutorialRotateBrickStep():base() {
	}

	public override void StartStep() {
		base.StartStep();
		
		_done = false;
	}
	
	protected override void _OnPanelOpen()
	{
		base._OnPanelOpen();
				_startRotations = Singleton<VarManager>.Instance.GetVar<int>("Rotates");
		Singleton<VarManager>.Instance.SetVar<int>("RotationAllowed", 1);
	}
	
	public override void UpdateStep() {
		
		if(!_done && Singleton<VarManager>.Instance.GetVar<int>("Rotates") - _startRotations >= _STEPS_REQUIRED) {
			_done = true;
			base.Continue();
		}
		
	}
	
	public override void Continue ()
	{
		// Handled in update
	}
}
