using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Front for the leaderboard implementation that InitLeaderboardCommand sets; reports a score var to
/// its leaderboard whenever the registered event fires.
/// </summary>
public class LeaderboardManager : Singleton<LeaderboardManager>
{
	private ILeaderboardManager _leaderboardManagerImplementation;
	private Dictionary<string, ReportScoreEventStruct> _reportScoreEvents = new Dictionary<string, ReportScoreEventStruct>();

	public ILeaderboardManager leaderboardManagerImplementation {
		get { return _leaderboardManagerImplementation; }
		set { _leaderboardManagerImplementation = value; }
	}

	/// <summary>
	/// Null without an implementation.
	/// </summary>
	public ILocalUser currentUser {
		get { return _leaderboardManagerImplementation != null ? _leaderboardManagerImplementation.currentUser : null; }
	}

	private void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			foreach (string eventName in _reportScoreEvents.Keys)
			{
				Singleton<EventManager>.Instance.RemoveEventListener(eventName, _HandleReportScoreEvent);
			}
		}
	}

	public void LoadScores(string leaderboardId, Action<ScoreData[]> callback, UserScope userScope, TimeScope timeScope)
	{
		_leaderboardManagerImplementation.LoadScores(leaderboardId, callback, userScope, timeScope);
	}

	public void ReportScore(string leaderboardId, long score)
	{
		_leaderboardManagerImplementation.ReportScore(leaderboardId, score);
	}

	public int GetLastSynchedScore(string leaderboardId)
	{
		return _leaderboardManagerImplementation.GetLastSynchedScore(leaderboardId);
	}

	/// <summary>
	/// When eventName is dispatched, the value of scoreVarName (truncated) goes to the leaderboard.
	/// One registration per event name; a second one is ignored.
	/// </summary>
	public void RegisterReportScoreEvent(string eventName, string leaderboardId, string scoreVarName)
	{
		if (_reportScoreEvents.ContainsKey(eventName))
		{
			return;
		}
		ReportScoreEventStruct reportScoreEvent = new ReportScoreEventStruct();
		reportScoreEvent.eventName = eventName;
		reportScoreEvent.leaderBoardId = leaderboardId;
		reportScoreEvent.scoreVarName = scoreVarName;
		_reportScoreEvents.Add(eventName, reportScoreEvent);
		Singleton<EventManager>.Instance.AddEventListener(eventName, _HandleReportScoreEvent);
	}

	private void _HandleReportScoreEvent(BaseEvent evt)
	{
		ReportScoreEventStruct reportScoreEvent = _reportScoreEvents[evt.type];
		ReportScore(reportScoreEvent.leaderBoardId, (long)Singleton<VarManager>.Instance.GetVarFloat(reportScoreEvent.scoreVarName));
	}
}
