using UnityEngine;

public class BrickPlacedAudioEffect : AudioEffect
{
	public override void StartEffect(BaseEvent evt)
	{
        // don't render sound if we're not in the game
        if (NETools.IsNotPlayingGame())
        {
            return;
        }

        // Expects the event data to be a Brick; any other payload gives null and the next line
        // throws.
        Brick brick = evt.data as Brick;
		if (brick.large)
		{
			_audioName = "SFX_BRICK_PLACED_HEAVY";
		}
		else
		{
            _audioName = "SFX_BRICK_PLACED";
		}

		// The base plays whatever _audioName was chosen above.
		base.StartEffect(evt);
	}
}
