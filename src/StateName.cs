/*
 * Defines game state names as upper-case string constants, each equal to its field name. All 17
 * are listed, in declaration order, in AVAILABLE_VALUES.
 */
using UnityEngine;

public class StateName  
{
	public const string LOADING = "LOADING";
	public const string START = "START";
	public const string MAIN = "MAIN";
	public const string MENU = "MENU";
	public const string SUB_MENU = "SUB_MENU";
	/// <summary>
	/// This holds "PAUSE", while PopupName.PAUSE holds "Pause", so a state name and a popup name
	/// never compare equal even when the field names match.
	/// </summary>
	public const string PAUSE = "PAUSE";
	public const string INTRO = "INTRO";
	public const string GAME = "GAME";
	public const string PLACE_ROOF = "PLACE_ROOF";
	public const string BASK = "BASK";
	public const string SCORE = "SCORE";
	
	public const string MISSION_UPDATE = "MISSION_UPDATE";
	public const string MISSION_UPDATE_DONE = "MISSION_UPDATE_DONE";
	public const string MISSION_UPDATE_DONE_NEXT = "MISSION_UPDATE_DONE_NEXT";
	
	public const string LEVEL_UP = "LEVEL_UP";
	public const string LEVEL_UP_DONE = "LEVEL_UP_DONE";
	
	public const string TERMINATING = "TERMINATING";
	
	/// <summary>
	/// A state appears in this array only if it is added here as well as declared above. The field
	/// is public static and not readonly, so it can be reassigned at run time.
	/// </summary>
	public static string[] AVAILABLE_VALUES = new string[]{LOADING, START, MAIN, MENU, SUB_MENU, PAUSE, INTRO, GAME, PLACE_ROOF, BASK, SCORE, 
		MISSION_UPDATE, MISSION_UPDATE_DONE, MISSION_UPDATE_DONE_NEXT, LEVEL_UP, LEVEL_UP_DONE, TERMINATING
	};
}
