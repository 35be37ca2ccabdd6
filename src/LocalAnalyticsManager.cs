// Stand-in for the analytics service (no analytics service here): keeps every event logged, with its parameters.
using System.Collections.Generic;
using UnityEngine;

public class LocalAnalyticsManager : MonoBehaviour, IAnalyticsManager
{
	public List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public void Initialize()
	{
	}

	public void LogEvent(string analyticsEventId)
	{
		LogEvent(analyticsEventId, new Dictionary<string, string>());
	}

	public void LogEvent(string analyticsEventId, Dictionary<string, string> parameters)
	{
		events.Add(new KeyValuePair<string, Dictionary<string, string>>(analyticsEventId, parameters));
	}
}
