/// <summary>
/// Registers a score-report event with LeaderboardManager for each world from WORLD_1 to WORLD_6.
/// It reports FAILED only when leaderboards are turned off in settings.
/// </summary>
public class RegisterLeaderboardScoreEventsCommand : AbstractCommand {
	public RegisterLeaderboardScoreEventsCommand() : base(null, null) {
	}

	public override void Execute() {
		if (!Singleton<SettingsManager>.Instance.useLeaderboard) {
			_CommandDone(AbstractCommand.FAILED, null);
			return;
		}
		// A missing manager or implementation skips registration but still reports SUCCESS.
		if (Singleton<LeaderboardManager>.exists && Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation != null) {
			_RegisterReportScoreEvent("WORLD_1");
			_RegisterReportScoreEvent("WORLD_2");
			_RegisterReportScoreEvent("WORLD_3");
			_RegisterReportScoreEvent("WORLD_4");
			_RegisterReportScoreEvent("WORLD_5");
			_RegisterReportScoreEvent("WORLD_6");
		}
		_CommandDone(AbstractCommand.SUCCESS, null);
	}
	
	/// <summary>
	/// For "WORLD_3", the first and third arguments are both "WORLD_3Score_MaxOverall", and the
	/// leaderboard id is "WORLD_3" plus worldHeightLeaderboardBaseId.
	/// </summary>
	private void _RegisterReportScoreEvent(string worldId) {
		Singleton<LeaderboardManager>.Instance.RegisterReportScoreEvent(worldId + "Score_MaxOverall", worldId + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, worldId + "Score_MaxOverall");
	}
}
