/*
 * Creates a LocalAnalyticsManager on a GameObject kept across scene loads, then subscribes one
 * shared handler to five game event types through EventManager, each mapped to an analytics id.
 * When an event fires, the handler finds its entry by type and passes the id and a fresh parameter
 * dictionary through the parsers in array order. It then logs the result, unless a parser cancels
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the analytics implementation and logs the listed game events to it under their analytics
/// ids; each event's parsers may cancel it or rewrite its id and parameters, in order.
/// </summary>
public class InitAnalyticsCommand : AbstractCommand
{
	private IAnalyticsManager _analyticsManager;
	/// <summary>
	/// Keyed by game event type; Dictionary.Add throws on a duplicate key, so each event type can
	/// be registered only once.
	/// </summary>
	private Dictionary<string, AnalyticsEventStruct> _analyticsEvents = new Dictionary<string, AnalyticsEventStruct>();

	public InitAnalyticsCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		GameObject go = new GameObject("LocalAnalyticsManager");
		Object.DontDestroyOnLoad(go);
		_analyticsManager = go.AddComponent<LocalAnalyticsManager>();
		_analyticsManager.Initialize();

		IAnalyticsEventParser[] parsers = new IAnalyticsEventParser[] { new LocalAnalyticsEventParser() };
		_RegisterAnalyticsEvent(GameEvent.START_GAME, "GAME_STARTED", parsers);
		_RegisterAnalyticsEvent(GameEvent.END_GAME, "GAME_ENDED", parsers);
		_RegisterAnalyticsEvent(MissionEvent.COMPLETED, "MISSION_COMPLETED", parsers);
		_RegisterAnalyticsEvent(ShopEvent.PURCHASE, "SHOP_PURCHASE", parsers);
		_RegisterAnalyticsEvent(MenuEvent.SHARE_TOWER, "TOWER_SHARED", parsers);
		_CommandDone(SUCCESS, null);
	}

	private void _RegisterAnalyticsEvent(string eventName, string analyticsEventId, IAnalyticsEventParser[] parsers)
	{
		AnalyticsEventStruct analyticsEvent = new AnalyticsEventStruct();
		analyticsEvent.eventName = eventName;
		analyticsEvent.analyticsEventId = analyticsEventId;
		analyticsEvent.analyticsEventParsers = parsers;
		_analyticsEvents.Add(eventName, analyticsEvent);
		Singleton<EventManager>.Instance.AddEventListener(eventName, _HandleEvent);
	}

	private void _HandleEvent(BaseEvent evt)
	{
		// The indexer cannot miss, since this handler is subscribed only to names that were added
		// to the dictionary just before.
		AnalyticsEventStruct analyticsEvent = _analyticsEvents[evt.type];
		string id = analyticsEvent.analyticsEventId;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		foreach (IAnalyticsEventParser parser in analyticsEvent.analyticsEventParsers)
		{
			// A parser sees the id and parameters as the earlier parsers left them, and a cancel
			// skips logging entirely.
			if (parser.CancelEvent(evt, id, parameters))
			{
				return;
			}
			id = parser.ParseId(evt, id);
			parameters = parser.ParseParameters(evt, parameters);
		}
		_analyticsManager.LogEvent(id, parameters);
	}
}
