/*
 * Adjusts the shake before it starts, based on the placed brick in the event data. Outside the
 * GAME and INTRO states it returns without starting, so the timer stays unset.
 */
using UnityEngine;

public class BrickPlacedShaker : Shaker
{
	#region Effect implementation

	public override void StartEffect(BaseEvent evt)
	{
		if((StateManager.Instance.state != "GAME") && (StateManager.Instance.state != "INTRO")) return;

		Brick brick = evt.data as Brick;

		if(brick != null)
		{
			if(brick.large || brick is Roof)
			{
				_shakeAmount *= 2.0f;
				_duration *= 1.5f;
			}
			else if(brick.speedWhenPlaced < 5f)
			{
				_shakeAmount /= 2.0f;
			}
		}
		
		base.StartEffect(evt);
	}

	#endregion
}
