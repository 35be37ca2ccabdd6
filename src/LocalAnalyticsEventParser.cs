// Stand-in for the analytics service's event parser: cancels nothing, keeps the id, and adds the game event's data as "data".
using System.Collections.Generic;

public class LocalAnalyticsEventParser : IAnalyticsEventParser
{
	public bool CancelEvent(BaseEvent evt, string id, Dictionary<string, string> parameters)
	{
		return false;
	}

	public string ParseId(BaseEvent evt, string id)
	{
		return id;
	}

	public Dictionary<string, string> ParseParameters(BaseEvent evt, Dictionary<string, string> parameters)
	{
		if (evt.data != null)
		{
			parameters["data"] = evt.data.ToString();
		}
		return parameters;
	}
}
