/// <summary>
/// Plays one named clip when its event fires: a plain clip completes at once and plays on, a
/// looping one lasts until the effect is stopped.
/// </summary>
public class AudioEffect : Effect
{
	protected string _audioName;
	protected float _delay;
	protected float _pitch = 1f;
	protected bool _loop;
	protected float _volume = 1f;

	public void Init(string audioNameIn, float delayIn, float pitchIn, bool loopIn, float volumeIn)
	{
		_audioName = audioNameIn;
		_delay = delayIn;
		_pitch = pitchIn;
		_loop = loopIn;
		_volume = volumeIn;
	}

	public override void StartEffect(BaseEvent evt)
	{
		if (_loop)
		{
			Singleton<AudioManager>.Instance.PlayLoopingClip(_audioName, _delay, _pitch, _volume);
		}
		else
		{
			Singleton<AudioManager>.Instance.PlayClip(_audioName, _delay, _pitch, _volume);
			OnEffectCompleted();
		}
	}

	public override void StopEffect()
	{
		Singleton<AudioManager>.Instance.StopLoopingClip(_audioName);
	}
}
