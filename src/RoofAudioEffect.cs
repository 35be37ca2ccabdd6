using UnityEngine;

/// <summary>
/// audio effect for the roof, starts when it first comes in and stops when it is placed.
/// </summary>
public class RoofAudioEffect : AudioEffect 
{	
	/// <summary>
	/// The loop keeps playing until a roof is placed or a revive completes; either event ends the
	/// effect, and the manager then calls StopEffect.
	/// </summary>
	public override void StartEffect(BaseEvent evt)
	{
        // start playing the roof audio
        Singleton<AudioManager>.Instance.PlayLoopingClip(_audioName, 0.0f, 1f, 1f);

        // These listeners stay attached until OnDestroy, so every live instance handles every
        // later event.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.ROOF_PLACED, _HandleRoofPlaced);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REVIVE_COMPLETE, _HandleRoofPlaced);
    }

	private void OnDestroy()
	{
        if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ROOF_PLACED, _HandleRoofPlaced);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REVIVE_COMPLETE, _HandleRoofPlaced);
        }
	}

	public override void StopEffect()
	{
		// stop playing roof audio
		Singleton<AudioManager>.Instance.StopLoopingClip(_audioName);
    }
	
	private void _HandleRoofPlaced(BaseEvent evt)
	{
		OnEffectCompleted();
	}
}
