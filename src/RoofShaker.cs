/*
 * Behaves exactly like the distance-scaled brick shaker; StartEffect only defers to it.
 */
using UnityEngine;

public class RoofShaker : BrickDistanceShaker
{
	#region Effect implementation
	
	public override void StartEffect(BaseEvent evt)
	{
		base.StartEffect(evt);
	}
	
	#endregion
}
