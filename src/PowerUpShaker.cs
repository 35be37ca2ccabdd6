using UnityEngine;

/// <summary>
/// Shake grows with the level stored in the variable named by the event data.
/// </summary>
public class PowerUpShaker : Shaker
{
	#region Effect implementation
	
	public override void StartEffect(BaseEvent evt)
	{
		// Perk IDs are the identifiers we're using for the shaker events.
		string varId = evt.data as string;
		
		// The power-up's level; a higher level raises the shake.
		int level = VarManager.Instance.GetVar<int>(varId);
		
		// Level 0 keeps the base amount; level 2 triples it and adds 0.2 s to the duration.
		_shakeAmount *= (level + 1);
		
		// Extend duration of power up shaking depending on the level.
		_duration += 0.1f * level;
		
		base.StartEffect(evt);
	}
	
	#endregion
}
