using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// random audio effect.
/// </summary>
public class RandomAudioEffectData<T> : EffectData<T> where T : AudioEffect
{
	string[] _audioNames;
	List<string> _audioNamesClone;
	float _delay;
	float _pitch;
    float _volume;

	public RandomAudioEffectData (string[] audioNamesIn, float delayIn = 0.0f, float pitchIn = 1.0f, float volumeIn = 1.0f) : base(null, false)
	{
		_audioNames = audioNamesIn;
		_delay = delayIn;
		_pitch = pitchIn;
        _volume = volumeIn;
    }
	
	/// <summary>
	/// Deals names without repeats: each pick is removed from the clone, which is refilled from the
	/// full array once emptied. With three names, every run of three plays all three once.
	/// </summary>
	protected override void _InitEffect(Effect effect)
	{
		if (_audioNamesClone == null || _audioNamesClone.Count == 0)
		{
			_audioNamesClone = new List<string>(_audioNames);	
		}
		
		// An empty source array leaves the clone empty and this index throws.
		string audioName = _audioNamesClone[Random.Range(0, _audioNamesClone.Count)]; 

		// remove the audio name from our clone
		_audioNamesClone.Remove(audioName);
		
		// init the effect with the new properties for mux and delay.
		AudioEffect audioEffect = effect as AudioEffect;
        audioEffect.Init(audioName, _delay, _pitch, false, _volume);
	}
}
