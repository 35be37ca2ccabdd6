/*
 * Speed-up brick event. Each finished brick shake sets DropSpeedSpeedUp to 3, completes the cast
 * and adds a trail to the current brick. Pausing or stopping sets the value back to 0, and level
 * plus one casts are allowed.
 */
using UnityEngine;

public class SpeedUp : InGameBrickEvent {
	private tk2dSpriteAnimator _animatedSprite;
	private int _dropSpeedIncrease = 3;

	protected override void _StartEvent() {
		base._StartEvent();
	}

	protected override void _StopEvent(bool natural) {
			_ResetValues();
	}
	private void _ResetValues() {
		// The reset writes the var only when a VarManager instance exists.
		if (Singleton<VarManager>.exists) {
			Singleton<VarManager>.Instance.SetVar<float>("DropSpeedSpeedUp", 0f);
		}
	}
	protected override void _SetMaxBricks() {
		_maxCastCount = level+1;
	}
	protected override void _PauseEvent() {
		base._PauseEvent();
		_ResetValues();
	}

	protected override void _HandleBrickShakeDone(bool brickChanged) {
		Singleton<VarManager>.Instance.SetVar<float>("DropSpeedSpeedUp", _dropSpeedIncrease);
		_EventCastDone();
		if (Singleton<BrickManager>.Instance.currentBrick != null) {
			Singleton<BrickManager>.Instance.currentBrick.gameObject.AddComponent<BrickTrailBehaviour>();
		}
	}
}
