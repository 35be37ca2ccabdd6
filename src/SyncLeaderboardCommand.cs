/*
 * Brings one leaderboard in line with a locally stored score. Execute asks LeaderboardManager for
 * friends-scope, all-time scores. _HandleScoresLoaded then compares the current user's entry with
 * the local var and reports the local value when the board is lower or has no entry.
 */
using UnityEngine;

public class SyncLeaderboardCommand : AbstractCommand {
	private string _leaderboardId;

	private string _varName;

	public SyncLeaderboardCommand(string leaderboardId, string varName, CommandCallback resultCallbackIn = null, CommandCallback errorCallbackIn = null) : base (resultCallbackIn, errorCallbackIn) {
		this._leaderboardId = leaderboardId;
		this._varName = varName;
	}

	public override void Execute() {
		if (!Singleton<SettingsManager>.Instance.useLeaderboard) {
			base._CommandDone(AbstractCommand.FAILED, null);
			return;
		}
		if (Singleton<LeaderboardManager>.exists && Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation != null) {
			Debug.Log("SyncLeaderboardCommand LoadScores - " + this._leaderboardId);
			Singleton<LeaderboardManager>.Instance.LoadScores(this._leaderboardId, new System.Action<ScoreData[]>(this._HandleScoresLoaded), UnityEngine.SocialPlatforms.UserScope.FriendsOnly, UnityEngine.SocialPlatforms.TimeScope.AllTime);
		}
		// SUCCESS is reported once this line is reached, even when the manager is absent; nothing
		// _HandleScoresLoaded decides changes it.
		base._CommandDone(AbstractCommand.SUCCESS, null);
	}

	private void _HandleScoresLoaded(ScoreData[] scores) {
		Debug.Log("SyncLeaderboardCommand _HandleScoresLoaded - " + this._leaderboardId);
		Debug.Log("LeaderboardManager.Instance.currentUser: " + Singleton<LeaderboardManager>.Instance.currentUser);
		// Nothing happens without a current user, or when the last synced score already equals the
		// local one.
		if (Singleton<LeaderboardManager>.Instance.currentUser != null) {
			int lastSyncedScore = Singleton<LeaderboardManager>.Instance.GetLastSynchedScore(this._leaderboardId);
			// The float var is truncated, so a local 512.9 compares as 512.
			int localScore = (int)Singleton<VarManager>.Instance.GetVar<float>(this._varName);
			if (lastSyncedScore != localScore) {
				Debug.Log("Last registered posted score and local score for leaderboard [" + this._leaderboardId + "] not equal, checking GameCenter scores...");
				string id = Singleton<LeaderboardManager>.Instance.currentUser.id;
				if (scores != null) {
					foreach (ScoreData scoreData in scores) {
						if (scoreData.userId == id) {
							// Example: last synced 400, local 512. A board entry of 450 is
							// replaced by reporting 512, an entry of 600 is kept, and in both
							// cases the return ends the search.
							if (scoreData.score < localScore) {
								Debug.Log("\n\n--------------------\n\nWe should report a new highscore!\nHigscore in GC: " + scoreData.score + "\nHighscore local: " + localScore + "\n\n--------------------\n\n");
								Singleton<LeaderboardManager>.Instance.ReportScore(this._leaderboardId, localScore);
							}
							return;
						}
					}
					// Reached only when the scores array holds no entry for this user; a null
					// array reports nothing.
					Debug.Log("\n\n--------------------\n\nWe should report a first highscore!\nHighscore local: " + localScore + "\n\n--------------------\n\n");
					Singleton<LeaderboardManager>.Instance.ReportScore(this._leaderboardId, localScore);
				}
			}
		}
	}
}
