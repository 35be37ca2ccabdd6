using UnityEngine;

/// <summary>
/// Base of the effects that AudioEffectManager and CameraShakeManager create from EffectData:
/// started by an event, stepped by its manager and reporting through EffectCompleted when done.
/// </summary>
public class Effect : MonoBehaviour
{
	public delegate void EffectCompletedHandler(Effect effect);

	public event EffectCompletedHandler EffectCompleted;

	public virtual void StartEffect(BaseEvent evt)
	{
	}

	public virtual void StopEffect()
	{
	}

	public virtual void UpdateEffect()
	{
	}

	protected void OnEffectCompleted()
	{
		if (EffectCompleted != null)
		{
			EffectCompleted(this);
		}
	}
}
