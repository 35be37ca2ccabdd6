/*
 * Holds eight string constants, each starting with an underscore and in mixed case, unlike the
 * upper-case field names.
 */
using UnityEngine;

public class StatName 
{
	public const string _MAX_IN_GAME = "_MaxInGame";
	public const string _MAX_OVERALL = "_MaxOverall";
	public const string _TOTAL = "_Total";
	public const string _NEW_MAX_OVERALL = "_NewMaxOverall";
	public const string _COUNT = "_Count";
	public const string _END = "_End";
	public const string _FIRST_TIME = "_FirstTime";
	public const string _STARTED_AT_GAME = "_StartedAtGame";
}
