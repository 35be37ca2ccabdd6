/*
 * Doubles the size of the brick the enemy casts on. When the shake-done hook finds a current brick
 * not yet enlarged, it makes the brick heavy and floating, tweens it to twice its width and
 * height, and dispatches the large-brick shake event. When the tween completes, the brick drops
 * and the spell effect is reported done.
 */
using UnityEngine;
using System.Collections;

public class LargeBrick : InGameBrickEvent
{
	private Brick _largeBrick;
	private GameObject _explosionObject;
	
	protected override void _StartEvent()
	{
		base._StartEvent();
	}
	/// <summary>
	/// Stops a scale tween that is still running and releases the brick so it isn't left floating.
	/// </summary>
	protected override void _StopEvent(bool natural)
	{
		_StopCameraShake();
		
		if (_largeBrick != null)
		{
			iTween.Stop(_largeBrick.gameObject, "ScaleTo");
			_largeBrick.floating = false;
			_largeBrick = null;
		}
	}
	
	private void _StopCameraShake()
	{
	}
	
	protected override void _PauseEvent()
	{
		base._PauseEvent();
		
		// Cleanup camera shake
		_StopCameraShake();
	}

	protected override void _HandleBrickShakeDone(bool brickChanged)
	{
		// not sure why but current brick does not equals  _largeBrick, when the "smoke animation" is playing
		if ( Singleton<BrickManager>.Instance.currentBrick != null && Singleton<BrickManager>.Instance.currentBrick != _largeBrick)
		{
			enlargeBrick();
			
			Singleton<EventManager>.Instance.DispatchEvent(new ShakeEvent(ShakeEvent.START_LARGE_BRICK_SHAKE));
		}
	}
	
	public void enlargeBrick() {
		
		_largeBrick = Singleton<BrickManager>.Instance.currentBrick;		
		_largeBrick.gameObject.rigidbody.mass = 8f;
			 
		_largeBrick.floating = true;
		_largeBrick.large = true;

		Vector3 scale = new Vector3(2, 2, 1);
		
		Hashtable scaleParams = new Hashtable();
		scaleParams.Add("scale", scale);
		scaleParams.Add("time", 0.8f);
		scaleParams.Add("delay", 0.3f);
		scaleParams.Add("islocal", true);
		// After the 0.3 s delay and 0.8 s of scaling, iTween sends this method name as a message
		// to this component's object.
		scaleParams.Add("oncomplete", "_HandleEnlargeComplete");
		scaleParams.Add("oncompletetarget", gameObject);
		
		
		iTween.ScaleTo(_largeBrick.gameObject, scaleParams);
	}
	
	/// <summary>
	/// Lets the enlarged brick fall and ends the event's side of the cast sequence.
	/// </summary>
	private void _HandleEnlargeComplete() 
	{
		_largeBrick.floating = false;
		_EventCastDone();
	}
}
