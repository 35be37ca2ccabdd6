using UnityEngine;

/// <summary>
/// Moves every target by the same random offset each step until the time runs out, then puts them
/// back.
/// </summary>
public class Shaker : GraphicalEffect
{
	#region Members

	protected Vector2 _shakeAmount = Vector2.zero;
	protected float _duration = 0.0f;
	protected float _timeLeft = 0.0f;

	#endregion

	#region Shaker implementation

	/// <summary>
	/// For shaker, we'll specify required members.
	/// </summary>
	public void Init(Vector2 shakeAmount, float duration)
	{
		// Targets are cleared here and have to be set through SetTargetObjects before the first
		// update or stop.
		_shakeAmount = shakeAmount;
		_duration = duration;
		_targetObjects = null;
		_timeLeft = 0.0f;
		_initialPositions = null;
	}

	#endregion

	#region Effect overrides

	public override void StartEffect(BaseEvent evt)
	{
		// Just start shake.
		_timeLeft = _duration;
	}

	public override void StopEffect()
	{
		// Stop effect and get objects in their places.
		_timeLeft = 0.0f;
		_PlaceAtInitialPositions();
	}

	public override void UpdateEffect()
	{
		// Update effect timer.
		_timeLeft -= Time.deltaTime;

		// Check whether shaker is still active.
		// Negative time lets us to shake permanently.
		if(_timeLeft > 0.0f || _duration < 0.0f)
		{
			// Determine crazy positions and move our container.
			_PlaceAtRandomPositions();
		}
		else
		{
			// Stop effect.
			StopEffect();

			// Dispatch completed event.
			OnEffectCompleted();
		}
	}

	#endregion

	#region Private methods

	protected virtual void _PlaceAtRandomPositions()
	{
		// Determine new shake amount.
		float shakeX = Random.Range(-_shakeAmount.x, _shakeAmount.x);
		// Range is symmetric around the resting position, from -amount to +amount.
		float shakeY = Random.Range(-_shakeAmount.y, _shakeAmount.y);

		// Assign new positions for objects.
		for(int i = 0; i < _targetObjects.Count; ++i)
		{
			// Offsets are applied to the captured resting position, not the current one, so the
			// shake never drifts.
			Vector3 pos = _initialPositions[_targetObjects[i]];

			pos.x += shakeX;
			pos.y += shakeY;

			_targetObjects[i].transform.localPosition = pos;
		}
	}

	protected virtual void _PlaceAtInitialPositions()
	{
		// Reset position of target objects.
		for(int i = 0; i < _targetObjects.Count; ++i)
		{
			// Targets destroyed during the shake are skipped when positions are restored.
			if(_targetObjects[i] != null)
			{
				Vector3 pos = _initialPositions[_targetObjects[i]];
				_targetObjects[i].transform.localPosition = pos;
			}
		}
	}

	#endregion
}
