/// <summary>
/// One leaderboard entry: who holds it and the score, with the text shown for it.
/// </summary>
public class ScoreData {
	public string userId;
	public string userName;
	public long score;
	public string formattedScore;
}
