using UnityEngine;

/// <summary>
/// Puts the leaderboard implementation under LeaderboardManager and registers each world's height
/// leaderboard. With leaderboards off it reports failure and sets nothing.
/// </summary>
public class InitLeaderboardCommand : AbstractCommand
{
	public InitLeaderboardCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		if (!Singleton<SettingsManager>.Instance.useLeaderboard)
		{
			_CommandDone(FAILED, null);
			return;
		}
		ILeaderboardManager implementation = new GameObject("PlayGamesLeaderboardManager").AddComponent<PlayGamesLeaderboardManager>();
		implementation.transform.parent = Singleton<LeaderboardManager>.Instance.transform;
		Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation = implementation;
		implementation.Initialize();

		// World ids here must match those in RegisterLeaderboardScoreEventsCommand and SyncLeaderboardsCommand.
		for (int world = 1; world <= 6; world++)
		{
			implementation.RegisterLeaderboard("WORLD_" + world + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId);
		}
		_CommandDone(SUCCESS, null);
	}
}
