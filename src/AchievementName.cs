/*
 * String constants for achievement ids, each value spelled exactly as its constant name. The ten
 * COMPLETE_WORLD names follow the WORLD_x_y level ids that InitWorldsCommand registers, from
 * WORLD_1_1 to WORLD_5_2.
 */
using UnityEngine;

public class AchievementName {
	public const string COMPLETE_WORLD_1_1 = "COMPLETE_WORLD_1_1";
	
	public const string COMPLETE_WORLD_1_2 = "COMPLETE_WORLD_1_2";
	
	public const string COMPLETE_WORLD_2_1 = "COMPLETE_WORLD_2_1";
	
	public const string COMPLETE_WORLD_2_2 = "COMPLETE_WORLD_2_2";
	
	public const string COMPLETE_WORLD_3_1 = "COMPLETE_WORLD_3_1";
	
	public const string COMPLETE_WORLD_3_2 = "COMPLETE_WORLD_3_2";
	
	public const string COMPLETE_WORLD_4_1 = "COMPLETE_WORLD_4_1";
	
	public const string COMPLETE_WORLD_4_2 = "COMPLETE_WORLD_4_2";
	
	public const string COMPLETE_WORLD_5_1 = "COMPLETE_WORLD_5_1";
	
	public const string COMPLETE_WORLD_5_2 = "COMPLETE_WORLD_5_2";
	
	/// <summary>
	/// From here on the ids are stand-alone goals, not tied to a world level; like the others, each
	/// value must match its name exactly.
	/// </summary>
	public const string HEIGHT_500_METER = "HEIGHT_500_METER";
	
	public const string GAMES_PLAYED_99 = "GAMES_PLAYED_99";
	
	public const string TOWER_99_BRICKS_NO_DROPS = "TOWER_99_BRICKS_NO_DROPS";
	
	public const string LARGE_RUBY_BRICK = "LARGE_RUBY_BRICK";
	
	public const string MAX_POWERUPS = "MAX_POWERUPS";
	
	public const string SMOKING_WARDROBE = "SMOKING_WARDROBE";
	
	public const string SPENT_25000_COINS = "SPENT_25000_COINS";
}
