/// <summary>
/// Tower piece magic: puts a mini-base of the power-up's level beside the top of the tower, to build
/// on.
/// </summary>
public class MiniBasePowerup : PowerUp
{
	public MiniBasePowerup() : base("UpgradableMiniBase")
	{
	}

	protected override void _Execute()
	{
		new StandardMiniBaseCreator().Create(level);
		_Complete();
	}
}
