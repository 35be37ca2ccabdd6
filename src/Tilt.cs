/*
 * Tilt event: after each brick shake the current brick turns 45 degrees about z, and level plus
 * one casts are allowed.
 */
using UnityEngine;

public class Tilt : InGameBrickEvent {
	protected override void _SetMaxBricks() {
		_maxCastCount = level+1;
	}
	
	protected override void _HandleBrickShakeDone(bool brickChanged) {
		Singleton<BrickManager>.Instance.currentBrick.gameObject.transform.Rotate(new Vector3(0, 0, 45));
		
		_EventCastDone();
	}
}
