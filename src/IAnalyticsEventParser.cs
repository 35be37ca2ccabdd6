using System.Collections.Generic;

/// <summary>
/// This interface describes how an event is being parsed and lets you decide whether or not the event is supposed to be fired.
/// </summary>
public interface IAnalyticsEventParser
{
	/// <summary>
	/// Determines whether an event should be fired or not.
	/// </summary>
	/// <returns><c>true</c> if this instance cancel event the specified evt id parameters; otherwise, <c>false</c>.</returns>
	/// <param name="id">Identifier.</param>
	/// <param name="parameters">Parameters.</param>
	bool CancelEvent(BaseEvent evt, string id, Dictionary<string, string> parameters);
	
	/// <summary>
	/// Parses the id of an analytics event.
	/// </summary>
	/// <returns>The id.</returns>
	/// <param name="id">Identifier.</param>
	string ParseId(BaseEvent evt, string id);
	
	/// <summary>
	/// Parses the parameters of an analytics event.
	/// </summary>
	/// <returns>The parameters.</returns>
	/// <param name="id">Identifier.</param>
	/// <param name="parameters">Parameters.</param>
	Dictionary<string, string> ParseParameters(BaseEvent evt, Dictionary<string, string> parameters);
}
