using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Leaderboards over Google Play Game Services. With no player signed in, authentication fails and
/// each registered board is kept on the device, holding the local user's last reported score.
/// </summary>
public class PlayGamesLeaderboardManager : MonoBehaviour, IOnlineLeaderboardManager
{
	private const string _LAST_SYNCHED_SCORE = "_LAST_SYNCHED_SCORE";

	private List<string> _leaderboardIds = new List<string>();
	private bool _authenticationFailed;

	public event Action<bool> AuthenticationResult;

	public bool authenticationFailed {
		get { return _authenticationFailed; }
	}

	public bool serviceUnavailable {
		get { return false; }
	}

	public ILocalUser currentUser {
		get { return Social.localUser; }
	}

	public void Initialize()
	{
		_authenticationFailed = !PlayGameServices.isSignedIn();
		if (AuthenticationResult != null)
		{
			AuthenticationResult(!_authenticationFailed);
		}
	}

	public void RegisterLeaderboard(string leaderboardId)
	{
		_leaderboardIds.Add(leaderboardId);
	}

	/// <summary>
	/// Scores for boards that were never registered are dropped.
	/// </summary>
	public void ReportScore(string leaderboardId, long score)
	{
		if (_leaderboardIds.Contains(leaderboardId))
		{
			PlayerPrefs.SetInt(leaderboardId + _LAST_SYNCHED_SCORE, (int)score);
			PlayerPrefs.Save();
		}
	}

	public int GetLastSynchedScore(string leaderboardId)
	{
		return PlayerPrefs.GetInt(leaderboardId + _LAST_SYNCHED_SCORE, 0);
	}

	/// <summary>
	/// Answers at once with the local user's entry, or no entry before a first report.
	/// </summary>
	public void LoadScores(string leaderboardId, Action<ScoreData[]> callback, UserScope userScope = UserScope.FriendsOnly, TimeScope timeScope = TimeScope.AllTime)
	{
		List<ScoreData> scores = new List<ScoreData>();
		if (PlayerPrefs.HasKey(leaderboardId + _LAST_SYNCHED_SCORE))
		{
			ScoreData score = new ScoreData();
			score.userId = currentUser.id;
			score.userName = currentUser.userName;
			score.score = GetLastSynchedScore(leaderboardId);
			score.formattedScore = score.score.ToString();
			scores.Add(score);
		}
		callback(scores.ToArray());
	}

	/// <summary>
	/// The board UI is Play Game Services'; there is none without a signed-in player.
	/// </summary>
	public void ShowLeaderboard(string leaderboardId)
	{
	}
}
