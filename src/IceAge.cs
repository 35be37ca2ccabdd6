/// <summary>
/// The ice wizard's event: each spell turns the falling brick to ice.
/// </summary>
public class IceAge : InGameBrickEvent
{
	protected override void _HandleBrickShakeDone(bool brickChanged)
	{
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		if (brick != null && brick != Singleton<BrickManager>.Instance.roof)
		{
			brick.ToIce();
		}
		_EventCastDone();
	}
}
