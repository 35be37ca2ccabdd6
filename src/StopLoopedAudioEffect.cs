/// <summary>
/// stops the looping audio specified in the audioname
/// </summary>
public class StopLoopedAudioEffect : AudioEffect
{
	public override void StartEffect(BaseEvent evt)
	{
		// Completes at once; it only ends a loop started elsewhere under the same name.
		Singleton<AudioManager>.Instance.StopLoopingClip(_audioName);
		OnEffectCompleted();
	}
}
