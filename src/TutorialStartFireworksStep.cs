/*
 * Wizard step that starts the fireworks and ends within the same StartStep call.
 */
using UnityEngine;

public class TutorialStartFireworksStep : TutorialWizardStep {
	public TutorialStartFireworksStep():base() {
	}

	public override void StartStep() {
		base.StartStep();
		
		Singleton<FireworksManager>.Instance.StartFireworks();
		_TutorialStepDone();
	}
}
