using System.Collections.Generic;

/// <summary>
/// Petrify magic: turns every brick resting in the tower to stone, from the top down, so the tower
/// can no longer topple.
/// </summary>
public class StabilizePowerup : PowerUp
{
	private const float _DELAY_PER_BRICK = 0.1f;

	public StabilizePowerup() : base("UpgradableStabilize")
	{
	}

	protected override void _Execute()
	{
		List<Brick> bricks = Singleton<BrickManager>.Instance.bricks;
		bricks.RemoveAll(brick => !brick.placed || brick.frozen || brick.state == "STABILIZE");
		bricks.Sort((a, b) => b.GetRealHeight().CompareTo(a.GetRealHeight()));
		for (int i = 0; i < bricks.Count; i++)
		{
			bricks[i].ChangeState("STABILIZE", new StabilizeBrickStateData(level, i * _DELAY_PER_BRICK));
		}
		_Complete();
	}
}
