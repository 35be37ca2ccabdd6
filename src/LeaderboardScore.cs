/// <summary>
/// Pairs a 64-bit score with the id of the leaderboard it belongs to.
/// </summary>
public struct LeaderboardScore {
	public long score;
	public string leaderboardId;
}
