/*
 * Lists tutorial identifiers as string constants, most prefixed with TUTORIAL_. The file also
 * holds RETURNING_USER, an explanation panel name, and two values that start with an underscore.
 */
using UnityEngine;

public class TutorialName  
{
	public const string CONTROLS = "TUTORIAL_CONTROLS";
	public const string MANA = "TUTORIAL_MANA";
	public const string MISSIONS = "TUTORIAL_MISSIONS";
	public const string PETRIFY_MAGIC = "TUTORIAL_PETRIFY_MAGIC";
	public const string GOLDEN_MAGIC = "TUTORIAL_GOLDEN_MAGIC";
	public const string TOWER_PIECE_MAGIC = "TUTORIAL_TOWER_PIECE_MAGIC";
	public const string SHAPE_SHIFTER_MAGIC = "TUTORIAL_SHAPE_SHIFTER_MAGIC";
	public const string ENDLESS = "TUTORIAL_ENDLESS";
	public const string GAME_COMPLETED = "TUTORIAL_GAME_COMPLETED";
	
	/// <summary>
	/// RETURNING_USER is the only value here with neither a TUTORIAL_ prefix nor a leading
	/// underscore.
	/// </summary>
	public const string RETURNING_USER = "RETURNING_USER";
	
	public const string TUTORIAL_EXPLANATION_PANEL = "TUTORIAL_EXPLANATION_PANEL";
	/// <summary>
	/// TEXT and INSTRUCTIONS hold _TEXT and _INSTRUCTIONS, not their bare field names.
	/// </summary>
	public const string TEXT = "_TEXT";
	public const string INSTRUCTIONS = "_INSTRUCTIONS";
}
