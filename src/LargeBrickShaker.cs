/*
 * Adds a looping rumble sound to the distance-scaled shake. The sound starts and stops with the
 * shake, and its volume follows the same clamped distance.
 */
using UnityEngine;

public class LargeBrickShaker : BrickDistanceShaker
{
	#region Private members

	private AudioClipController _audioClipController = null;

	#endregion

	#region Effect implementation

	public override void StartEffect(BaseEvent evt)
	{
		base.StartEffect(evt);

		_audioClipController = AudioManager.Instance.PlayLoopingClip("SFX_RUMBLE", 0f, 1f, 1f);
	}

	public override void UpdateEffect()
	{
		base.UpdateEffect();

		if(_audioClipController != null)
		{
			// With distance clamped to 4..10, the volume runs from 0.25 + 0.75 × 0.4 = 0.55 up to
			// 1.0.
			_audioClipController.gameObject.audio.volume = 0.25f + 0.75f * _distance / MAX_DISTANCE;
		}
	}

	public override void StopEffect()
	{
		base.StopEffect();

		AudioManager.Instance.StopLoopingClip("SFX_RUMBLE");
	}

	#endregion
}
