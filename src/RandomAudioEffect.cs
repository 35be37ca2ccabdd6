/*
 * Plays one clip picked at random from the names set by Init, using Init's delay and pitch, then
 * completes immediately.
 */
using UnityEngine;

/// <summary>
/// random audio effect.
/// </summary>
public class RandomAudioEffect : Effect
{
	string[] _audioNames;
	protected float _pitch;
	float _delay;

	public void Init (string[] audioNamesIn, float delayIn, float pitchIn)
	{
		_audioNames = audioNamesIn;
		_delay = delayIn;
		_pitch = pitchIn;	
	}

	public override void StartEffect(BaseEvent evt)
	{
		// The integer Range excludes its upper bound.
		string audioName = _audioNames[Random.Range(0, _audioNames.Length)]; 
		Singleton<AudioManager>.Instance.PlayClip(audioName, _delay, _pitch, 1f);
		OnEffectCompleted();
	}
}
