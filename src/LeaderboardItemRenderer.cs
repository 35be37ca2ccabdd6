using UnityEngine;

/// <summary>
/// One row of the world leaderboard: rank, name and score. A null score is the separator row.
/// </summary>
public class LeaderboardItemRenderer : MonoBehaviour
{
	public UILabel rankLabel;
	public UILabel nameLabel;
	public UILabel scoreLabel;
	/// <summary>
	/// Shown on every other row.
	/// </summary>
	public GameObject background;
	/// <summary>
	/// Shown on the current user's row.
	/// </summary>
	public GameObject highlight;

	public void Init(ScoreData score, int rank, bool isCurrentUser, bool alternate)
	{
		background.SetActive(alternate);
		highlight.SetActive(isCurrentUser);

		if (score == null)
		{
			rankLabel.text = string.Empty;
			nameLabel.text = ". . .";
			scoreLabel.text = string.Empty;
			return;
		}

		rankLabel.text = rank.ToString();
		nameLabel.text = score.userName;
		scoreLabel.text = score.formattedScore;
	}
}
