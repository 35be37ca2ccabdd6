/// <summary>
/// Golden magic: turns the falling brick golden at the power-up's level (gold, emerald, saphire or
/// ruby). It waits for a brick to fall.
/// </summary>
public class GoldenBricksPowerup : PowerUp
{
	public GoldenBricksPowerup() : base("UpgradableGoldenBricks")
	{
	}

	protected override bool _CanExecute()
	{
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		return brick != null && brick != Singleton<BrickManager>.Instance.roof;
	}

	protected override void _Execute()
	{
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		if (brick.state == "ICE")
		{
			Singleton<VarManager>.Instance.AddToVar<int>("IceBricksTurnedGold", 1);
		}
		brick.ChangeState("GOLDEN", new GoldenBrickStateData(level));
		_Complete();
	}
}
