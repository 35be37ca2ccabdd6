/// <summary>
/// Registers the power-ups that can float by: the four magics the player unlocks and upgrades, and
/// extra mana.
/// </summary>
public class InitPowerUpsCommand : AbstractCommand
{
	public InitPowerUpsCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		Singleton<PowerUpManager>.Instance.RegisterPowerUp(new StabilizePowerup());
		Singleton<PowerUpManager>.Instance.RegisterPowerUp(new GoldenBricksPowerup());
		Singleton<PowerUpManager>.Instance.RegisterPowerUp(new MiniBasePowerup());
		Singleton<PowerUpManager>.Instance.RegisterPowerUp(new LongBricksPowerup());
		Singleton<PowerUpManager>.Instance.RegisterPowerUp(new ExtraManaPowerup());
		Singleton<PowerUpManager>.Instance.Init();
	}
}
