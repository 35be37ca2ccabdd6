/*
 * Plain data records: one pairs an event name with an analytics id and its parsers, the other
 * carries effect data, a payload and excluded states.
 */
using System.Collections.Generic;

public struct AnalyticsEventStruct
{
	public string eventName;
	public string analyticsEventId;
	public IAnalyticsEventParser[] analyticsEventParsers;
}

public struct EventStruct
{
	public EffectData effectData;
	public object eventData;
	public List<string> excludeStates;
}
