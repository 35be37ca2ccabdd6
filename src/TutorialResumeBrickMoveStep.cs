/*
 * Releases the current brick, if any, so it falls normally, and ends the step within StartStep.
 */
using UnityEngine;

public class TutorialResumeBrickMoveStep : TutorialStep {
	public TutorialResumeBrickMoveStep():base() {
	}

	public override void StartStep() {
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		if(brick != null) {
			brick.allowMoveDown = true;
			brick.floating = false;
		}
		
		_TutorialStepDone();
	}
}
