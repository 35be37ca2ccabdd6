using UnityEngine;

/// <summary>
/// starts the looping audio specified in the audioname
/// </summary>
public class StartLoopedAudioEffect : AudioEffect
{
	/// <summary>
	/// Optional event data sets the volume and must be a boxed float; otherwise it defaults to 1.
	/// </summary>
	public override void StartEffect(BaseEvent evt)
	{
		float volume = 1.0f;
		if (evt.data != null)
		{
			volume = (float)evt.data;	
		}
	
		Singleton<AudioManager>.Instance.PlayLoopingClip(_audioName, 0.0f, 1f, volume);
        // Completes at once yet the loop keeps playing; the empty StopEffect below stops the
        // manager's cleanup from cutting it off.
        OnEffectCompleted();
	}
    
    public override void StopEffect()
    {
    }
}
