/*
 * Wizard movement step that moves the wizard out, resumes spawning, waits for the next brick to be
 * dropped or discarded, moves the wizard back in, then pauses spawning, removes any brick still in
 * play and ends. Each stage is chained through a callback named by string, so the names passed to
 * _MoveWizardOut and _MoveWizardIn must match these methods.
 */
using UnityEngine;

public class TutorialWaitForFallenBrickStep : TutorialWizardMoveStep {
	
	public TutorialWaitForFallenBrickStep():base() {
	}

	public override void StartStep() {
		// Turned off before base.StartStep runs and back on only once the wizard is out.
		updateYPosition = false;
		base.StartStep();
		
		_MoveWizardOut("_HandleWaitForFallenBrickStepWizardMoveOutComplete");
	}
	
	private void _HandleWaitForFallenBrickStepWizardMoveOutComplete() {
		updateYPosition = true;
		
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DROPPED, _HandleBrickDropped);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DISCARDED, _HandleBrickDropped);
		Singleton<BrickManager>.Instance.ResumeSpawn();
	}
	
	private void _HandleBrickDropped(BaseEvent evt) {
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED, _HandleBrickDropped);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DISCARDED, _HandleBrickDropped);
		_MoveWizardIn("_HandleWaitForFallenBrickStepWizardMoveInComplete");
	}
	
	private void _HandleWaitForFallenBrickStepWizardMoveInComplete() {
		Singleton<BrickManager>.Instance.PauseSpawn();
		// Remove current active brick
		Brick currentBrick = Singleton<BrickManager>.Instance.currentBrick;
		if(currentBrick != null) {
			Singleton<BrickManager>.Instance.RemoveBrick(currentBrick);
		}
		
		_TutorialStepDone();
	}
	
	public override void CleanUp ()
	{
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED, _HandleBrickDropped);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DISCARDED, _HandleBrickDropped);
		}
	}
	
}
