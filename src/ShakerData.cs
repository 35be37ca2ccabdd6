/*
 * Holds the shake amount and duration for a shaker type and hands them to each created shaker
 * through Init.
 */
using UnityEngine;

public class ShakerData<T> : GraphicalEffectData<T> where T : Shaker
{
	#region Members

	protected Vector2 _shakeAmount;
	protected float _duration;
	
	#endregion

	#region Memory management

	public ShakerData(string[] shakeGroupNames, Vector2 shakeAmount, float duration, bool overrideCurrentEffect = false) : 
		base(shakeGroupNames, overrideCurrentEffect)
	{
		_shakeAmount = shakeAmount;
		_duration = duration;
	}

	#endregion

	#region Protected methods

	protected override void _InitEffect(Effect effect)
	{
		// We can cast the effect to a concrete type.
		Shaker shaker = effect as Shaker;

		// Shaker.Init also clears the targets and initial positions, so SetTargetObjects must run
		// after this, as CameraShakeManager does in _CreateEffect.
		shaker.Init(_shakeAmount, _duration);
	}

	#endregion
}
