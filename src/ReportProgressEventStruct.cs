/// <summary>
/// Links an event name to the achievement id whose progress it reports.
/// </summary>
public struct ReportProgressEventStruct
{
	public string eventName;
	public string achievementId;
}
