using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Define the interface of all leaderboardManager.
/// </summary>
public interface ILeaderboardManager {

	// Properties
	ILocalUser currentUser { get; }
	
	// Inherited properties from MonoBehaviour
	GameObject gameObject { get; }
	/// <summary>
	/// A MonoBehaviour implementer satisfies these with its inherited members. LoadScores defaults
	/// to friends-only, all-time scores. When called through this interface, those defaults come
	/// from here, not from the implementing method.
	/// </summary>
	Transform transform { get; }

	/// <summary>
	/// Initializes the LeaderBoardManager.
	/// </summary>
	void Initialize();
	
	/// <summary>
	/// Registers a leaderboard.
	/// </summary>
	/// <param name="leaderboardId">Leaderboard identifier.</param>
	void RegisterLeaderboard(string leaderboardId);
	
	/// <summary>
	/// Reports the score.
	/// </summary>
	/// <param name="leaderboardId">Leaderboard identifier.</param>
	/// <param name="score">Score.</param>
	void ReportScore(string leaderboardId, long score);
	
	/// <summary>
	/// Gets the last synched score.
	/// </summary>
	/// <returns>The last synched score.</returns>
	/// <param name="leaderboardId">Leaderboard identifier.</param>
	int GetLastSynchedScore(string leaderboardId);
	
	/// <summary>
	/// Loads the scores.
	/// </summary>
	/// <param name="leaderboardId">Leaderboard identifier.</param>
	/// <param name="callback">Callback.</param>
	void LoadScores(string leaderboardId, Action<ScoreData[]> callback, UserScope userScope = UserScope.FriendsOnly, TimeScope timeScope = TimeScope.AllTime);
	
	/// <summary>
	/// Shows the leaderboard.
	/// </summary>
	/// <param name="leaderboardId">Leaderboard identifier.</param>
	void ShowLeaderboard( string leaderboardId );
}
