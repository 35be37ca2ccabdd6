/// <summary>
/// Starts the enemy manager, so enemy events follow the tower height from the first game.
/// </summary>
public class InitEnemyCommand : AbstractCommand
{
	public InitEnemyCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		Singleton<EnemyManager>.Instance.Init();
	}
}
