/*
 * Tiny-bricks event. After a brick shake it shrinks the current brick to half size over 0.8
 * seconds, keeping the brick floating until the tween finishes the cast. _scaled is set by
 * _ResumeEvent and cleared by pause and stop, and a shrink happens only while it is set. Level
 * plus two casts are allowed.
 */
using UnityEngine;
using System.Collections;

public class TinyBricks : InGameBrickEvent {
	private Brick _tinyBrick;
	private bool _scaled;
	public int brickCount = 6;
	private float scale = .5f;
	protected override void _StopEvent(bool natural) {
		// Stopping mid-shrink halts the tween and snaps the brick straight to half scale.
		if (_tinyBrick != null) {
			iTween.Stop(_tinyBrick.gameObject, "ScaleTo");
			_tinyBrick.gameObject.transform.localScale = new Vector3(scale, scale, 1);
			_tinyBrick.floating = false;
			_tinyBrick = null;
		}
		_SetNormalMoveScale();
	}
	protected override void _SetMaxBricks() {
		_maxCastCount = level+2;
	}

	protected override void _PauseEvent() {
		base._PauseEvent();
		_SetNormalMoveScale();
	}
	void _SetTinyMoveScale() {
		if (!_scaled) { 
			if (Singleton<SettingsManager>.exists) {
			}
			_scaled = true;
		}
	}
	void _SetNormalMoveScale() {
		if (_scaled) {
			if (Singleton<SettingsManager>.exists) {
			}
			_scaled = false;
		}
	}

	protected override void _ResumeEvent() {
		base._ResumeEvent();
		_SetTinyMoveScale();
	}
	
	protected override void _HandleBrickShakeDone(bool brickChanged) {
		if (_scaled) {
			if (Singleton<BrickManager>.Instance.currentBrick != null) {
				ShrinkBrick(Singleton<BrickManager>.Instance.currentBrick, brickChanged);
			}
		}
	}

	private void ShrinkBrick(Brick brick, bool increaseBrickCount = true) {
		_tinyBrick = brick;
		// The tiny flag keeps the mass from halving twice, so a brick shrunk again keeps half its
		// mass rather than a quarter.
		if (!_tinyBrick.tiny) {
			_tinyBrick.gameObject.rigidbody.mass *= scale;
		}
		_tinyBrick.floating = true;
		_tinyBrick.tiny = true;
		Vector3 scaleTo = new Vector3(scale, scale, 1);
		
		Hashtable scaleHash = new Hashtable();
		scaleHash.Add("scale", scaleTo);
		scaleHash.Add("time", .8f);
		scaleHash.Add("islocal", true);
		scaleHash.Add("oncomplete", "_HandleShrinkComplete");
		scaleHash.Add("oncompletetarget", gameObject);
		iTween.ScaleTo(_tinyBrick.gameObject, scaleHash);
	}
	void _HandleShrinkComplete() {
		_tinyBrick.floating = false;
		_EventCastDone();
	}

}
