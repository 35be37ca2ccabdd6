/*
 * Wizard step that stops the fireworks and ends within the same StartStep call.
 */
using UnityEngine;

public class TutorialStopFireworksStep : TutorialWizardStep {
	public TutorialStopFireworksStep():base() {
	}

	public override void StartStep() {
		base.StartStep();
		
		Singleton<FireworksManager>.Instance.StopFireworks();
		_TutorialStepDone();
	}
}
