/// <summary>
/// Links an event name to a leaderboard id and the name of the variable holding the score.
/// </summary>
public struct ReportScoreEventStruct
{
	public string eventName;
	public string leaderBoardId;
	public string scoreVarName;
}
