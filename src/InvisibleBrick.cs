/*
 * Makes the brick the enemy casts on fade and blink as it falls. _PrepareExecuteSpell captures the
 * current brick, and the shake-done hook records its start height and switches to ACTIVE.
 * UpdateEvent then sets the brick's alpha each frame from the distance it has fallen. Pausing or
 * stopping restores full opacity and drops the brick.
 */
using UnityEngine;

public class InvisibleBrick : InGameBrickEvent
{
	private enum State {
		DEFAULT = 0,
		ACTIVE = 1,
	}
	
	private Brick _brick;
	private float _totalDistance = 1.0f;
	
	private float blinkRateStart;
	private float blinkRateIncreaseFactor;
	private float blinkRateMin;
	private float invisibleBlinkRate;
	private float _blinkRate;
	
	private float _startY;
	private float _blinkTriggerDistance;
	private bool _blinkVisible = true;
	
	private State _currentState;

	
	protected override void _StopEvent(bool natural)
	{
		_currentState = State.DEFAULT;
		
		_ResetValues();
	}
	
	/// <summary>
	/// Restores opacity on the tracked brick before forgetting it, so no brick stays transparent.
	/// </summary>
	private void _ResetValues()
	{
		if (_brick)
		{
			_SetAlpha(1.0f);
		}
		_brick = null;
		_blinkVisible = true;
	}
	
	protected override void _PauseEvent()
	{
		base._PauseEvent();
		
		_ResetValues();
	}
	
	protected override void UpdateEvent()
	{
		if (_started == false)
		{
			return;
		}
		
		if (_currentState == State.DEFAULT)
		{
			return;
		}
		else if (_currentState == State.ACTIVE)
		{
			if (_brick)
			{
				float dist = _startY - _brick.transform.position.y;
				float power = 2;
				// Alpha falls with the square of the drop: a drop of 0.5 gives 0.75 and a drop of
				// 1.0 gives 0.
				float minAlpha = 1.0f - Mathf.Pow(dist / _totalDistance, power);
				float alpha = Mathf.Min(1, minAlpha);
				
				// Each time the drop passes the trigger distance, visibility flips and the next
				// trigger moves further by the visible or invisible interval. The visible interval
				// is multiplied by the increase factor on every flip and never goes below
				// blinkRateMin.
				if (dist >= _blinkTriggerDistance)
				{
					_blinkVisible = !_blinkVisible;
					_blinkRate = Mathf.Max(blinkRateMin, _blinkRate * blinkRateIncreaseFactor);
					
					if (_blinkVisible == true)
					{
						_blinkTriggerDistance += _blinkRate;
					}
					else
					{
						_blinkTriggerDistance += invisibleBlinkRate;
					}
				}
				if (_blinkVisible == false)
				{
					_brick.gameObject.ChangeAlphaColor(0);
				}
				else
				{
					_brick.gameObject.ChangeAlphaColor(alpha);
				}
			}
			return;
		}
	}

	/// <summary>
	/// A spawn-driven cast restores the previous brick first; a brick-change cast only retargets to
	/// the new current brick.
	/// </summary>
	protected override void _PrepareExecuteSpell(bool brickChanged)
	{
		if (brickChanged == false)
		{
			_ResetValues();
		}
		_brick = Singleton<BrickManager>.Instance.currentBrick;
		
		base._PrepareExecuteSpell(brickChanged);
	}
	
	protected override void _HandleBrickShakeDone(bool brickChanged)
	{
		if (_brick != null)
		{
			_SetAlpha(1.0f);
			
			_currentState = State.ACTIVE;
			_brick.floating = false;
			_startY = _brick.transform.position.y;
			_blinkTriggerDistance = blinkRateStart;
			_blinkRate = blinkRateStart;
		}
		_EventCastDone();
	}
	
	/// <summary>
	/// base.Block ends the cast; calling the shake-done hook afterwards still starts the fade on
	/// the current brick.
	/// </summary>
	public override void Block()
	{
		base.Block();
		_HandleBrickShakeDone(true);
	}
	
	private void _SetAlpha(float val)
	{
		_brick.gameObject.ChangeAlphaColor(val);
	}
}
