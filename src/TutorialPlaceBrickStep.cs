/*
 * Step that waits for the brick in play to be used up. It finishes right away if there is no
 * brick, otherwise on the first placed, dropped or discarded event, and it also polls for the
 * brick disappearing.
 */
using UnityEngine;

public class TutorialPlaceBrickStep : TutorialStep {
	
	private bool _firstBrickUsed = false;
	
	public TutorialPlaceBrickStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		
		if(Singleton<BrickManager>.Instance.currentBrick == null) {
			// Already done
			_TutorialStepDone();
			
		} else {
		
			// Wait for the first brick to end too.
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleFirstBrickUsed);
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DROPPED, _HandleFirstBrickUsed);
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DISCARDED, _HandleFirstBrickUsed);
		}
	}
	
	public override void CleanUp (){
		base.CleanUp ();
		
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleFirstBrickUsed);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED, _HandleFirstBrickUsed);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DISCARDED, _HandleFirstBrickUsed);
		}
		
	}
	
	public override void UpdateStep() {
		// Runs on every update, so the step also completes if the brick goes away without one of
		// the three events.
		if(Singleton<BrickManager>.Instance.currentBrick == null) {
			_TutorialStepDone();
		}
	}
	
	private void _HandleFirstBrickUsed(BaseEvent evt) {
		// All three events share this handler; the flag keeps a second event from finishing the
		// step again.
		if(!_firstBrickUsed) {
			_firstBrickUsed = true;
			_TutorialStepDone();
		}
	}
	
}
