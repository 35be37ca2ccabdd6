using System.Collections;
using UnityEngine;

/// <summary>
/// Base for the enemy events whose spell hits the falling brick: the brick is held and shaken, and
/// once the shake is over the event applies its effect in _HandleBrickShakeDone.
/// </summary>
public class InGameBrickEvent : InGameEvent
{
	private const float _SHAKE_TIME = 0.5f;

	private Brick _shakenBrick;
	private bool _shakeBrickChanged;

	protected override void _ExecuteSpell(bool brickChanged)
	{
		_shakenBrick = Singleton<BrickManager>.Instance.currentBrick;
		_shakeBrickChanged = brickChanged;
		if (_shakenBrick == null)
		{
			_HandleBrickShakeDone(brickChanged);
			return;
		}

		_shakenBrick.floating = true;
		Hashtable shakeParams = new Hashtable();
		shakeParams.Add("amount", new Vector3(0.2f, 0.2f, 0));
		shakeParams.Add("time", _SHAKE_TIME);
		iTween.ShakePosition(_shakenBrick.gameObject, shakeParams);
		// Timed here rather than by the tween, so a brick lost during the shake still ends the cast.
		Invoke("_HandleShakeComplete", _SHAKE_TIME);
	}

	private void _HandleShakeComplete()
	{
		if (_shakenBrick != null)
		{
			_shakenBrick.floating = false;
		}
		_HandleBrickShakeDone(_shakeBrickChanged);
	}

	/// <summary>
	/// The effect of the spell; an event calls _EventCastDone once its effect has been applied.
	/// </summary>
	protected virtual void _HandleBrickShakeDone(bool brickChanged)
	{
		_EventCastDone();
	}
}
