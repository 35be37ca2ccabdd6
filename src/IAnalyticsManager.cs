using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Meant for a MonoBehaviour, whose inherited gameObject and transform satisfy the two properties
/// below without extra code.
/// </summary>
public interface IAnalyticsManager
{
	// Inherited properties from MonoBehaviour
	GameObject			gameObject { get; }
	Transform			transform { get; }

	#region Methods

	/// <summary>
	/// Initialize the manager.
	/// </summary>
	void Initialize();

	/// <summary>
	/// Logs an event.
	/// </summary>
	/// <param name="analyticsEventId">Analytics event identifier.</param>
	void LogEvent(string analyticsEventId);
	
	/// <summary>
	/// Logs an event.
	/// </summary>
	/// <param name="analyticsEventId">Analytics event identifier.</param>
	/// <param name="parameters">Parameters.</param>
	void LogEvent(string analyticsEventId, Dictionary<string, string> parameters);

	#endregion Methods
}
