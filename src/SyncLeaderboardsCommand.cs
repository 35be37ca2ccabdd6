/*
 * Runs a SyncLeaderboardCommand for each world from WORLD_1 to WORLD_6. Each one pairs the
 * leaderboard id (world plus worldHeightLeaderboardBaseId) with the var (world plus
 * Score_MaxOverall), the same names RegisterLeaderboardScoreEventsCommand registers.
 */
using UnityEngine;

public class SyncLeaderboardsCommand : AbstractCommand {
	public SyncLeaderboardsCommand() : base(null, null) {
	}

	public override void Execute() {
		// When leaderboards are off, no child runs and FAILED is reported.
		if (!Singleton<SettingsManager>.Instance.useLeaderboard) {
			_CommandDone(FAILED, null);
			return;
		}
		// Each child command is executed and not kept; the SUCCESS reported below neither waits
		// for nor reflects any child's result.
		new SyncLeaderboardCommand("WORLD_1" + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, "WORLD_1Score_MaxOverall", null, null).Execute();
		new SyncLeaderboardCommand("WORLD_2" + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, "WORLD_2Score_MaxOverall", null, null).Execute();
		new SyncLeaderboardCommand("WORLD_3" + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, "WORLD_3Score_MaxOverall", null, null).Execute();
		new SyncLeaderboardCommand("WORLD_4" + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, "WORLD_4Score_MaxOverall", null, null).Execute();
		new SyncLeaderboardCommand("WORLD_5" + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, "WORLD_5Score_MaxOverall", null, null).Execute();
		new SyncLeaderboardCommand("WORLD_6" + Singleton<SettingsManager>.Instance.worldHeightLeaderboardBaseId, "WORLD_6Score_MaxOverall", null, null).Execute();
		_CommandDone(SUCCESS, null);
	}
}
