/*
 * Extends the leaderboard contract with an authentication result event and flags for failed
 * authentication and an unavailable service.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public interface IOnlineLeaderboardManager : ILeaderboardManager
{	
	// Extended events
	event Action<Boolean> AuthenticationResult;
	
	// Extended  properties
	bool authenticationFailed { get; }
	bool serviceUnavailable { get; }
}
