/*
 * Base of every tutorial step: four empty virtual hooks for subclasses to override, plus
 * _TutorialStepDone, which reports completion through OnTutorialStepDone and does nothing when
 * nobody listens.
 */
using UnityEngine;

public class TutorialStep : MonoBehaviour {
	
	public delegate void TutorialStepHandler(TutorialStep tutorialStep);
	
	public event TutorialStepHandler OnTutorialStepDone;
	
	public virtual void StartStep() {
	}
	
	public virtual void UpdateStep() {
	}
	
	public virtual void Continue() {
	}
	
	public virtual void CleanUp() {
	}
	
	protected void _TutorialStepDone() {
		if(OnTutorialStepDone != null) {
			OnTutorialStepDone(this);
		}
	}
}
