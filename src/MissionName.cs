/*
 * Declares mission identifiers as compile-time string constants, one for each mission variant.
 * They are grouped by kind of goal, such as checkpoints, build distance, surviving enemies, coins,
 * height, brick towers, spells and one-off actions, and most carry a level suffix. The class holds
 * no state and has no methods. A mission is known only by the string value, so that value, not the
 * field name, is what any comparison sees.
 */
using UnityEngine;

/// <summary>
/// Because every member is const, C# copies each value into referencing code at compile time. A
/// changed value reaches another assembly only after that assembly is rebuilt.
/// </summary>
public class MissionName  
{
	/// <summary>
	/// Every value in this class is distinct, so no two missions share an identifier. Adding a
	/// member with an existing value would make the two impossible to tell apart.
	/// </summary>
	public const string MISSION = "MISSION";
	public const string PLAY_TOTAL_GAMES_LEVEL01 = "PLAY_TOTAL_GAMES_LEVEL01";
	/// <summary>
	/// Checkpoint missions exist for levels 01, 03, 04 and 05 only, so code stepping through level
	/// numbers cannot assume each one has a member.
	/// </summary>
	public const string REACH_CHECKPOINT_LEVEL01 = "REACH_CHECKPOINT_LEVEL01";
	public const string REACH_CHECKPOINT_LEVEL03 = "REACH_CHECKPOINT_LEVEL03";
	public const string REACH_CHECKPOINT_LEVEL04 = "REACH_CHECKPOINT_LEVEL04";
	public const string REACH_CHECKPOINT_LEVEL05 = "REACH_CHECKPOINT_LEVEL05";
	public const string REACH_CHECKPOINT_NO_MANA_LEVEL01 = "REACH_CHECKPOINT_NO_MANA_LEVEL01";
	/// <summary>
	/// This value is shortened, with CHKPNT and LVL, and differs from the field name, so a string
	/// spelled out from the name would not match it.
	/// </summary>
	public const string REACH_CHECKPOINT_NO_ROTATE_NO_MANA_LEVEL01 = "REACH_CHKPNT_NO_ROTATE_NO_MANA_LVL01";
	public const string REACH_CHECKPOINT_NO_DROP_LEVEL01 = "REACH_CHECKPOINT_NO_DROP_LEVEL01";
	public const string REACH_CHECKPOINT_NO_DROP_LEVEL02 = "REACH_CHECKPOINT_NO_DROP_LEVEL02";
	public const string REACH_CHECKPOINT_NO_DROP_LEVEL03 = "REACH_CHECKPOINT_NO_DROP_LEVEL03";
	public const string REACH_CHECKPOINT_NO_DROP_LEVEL05 = "REACH_CHECKPOINT_NO_DROP_LEVEL05";
	public const string BUILD_DISTANCE_TOTAL_LEVEL02 = "BUILD_DISTANCE_TOTAL_LEVEL02";
	public const string BUILD_DISTANCE_TOTAL_LEVEL03 = "BUILD_DISTANCE_TOTAL_LEVEL03";
	public const string SURVIVE_ENEMIES_LEVEL01 = "SURVIVE_ENEMIES_LEVEL01";
	public const string SURVIVE_ENEMIES_LEVEL02 = "SURVIVE_ENEMIES_LEVEL02";
	public const string SURVIVE_ENEMIES_LEVEL04 = "SURVIVE_ENEMIES_LEVEL04";
	public const string SURVIVE_ENEMIES_LEVEL05 = "SURVIVE_ENEMIES_LEVEL05";
	public const string EARN_COINS_TOTAL_LEVEL01 = "EARN_COINS_TOTAL_LEVEL01";
	public const string EARN_COINS_TOTAL_LEVEL02 = "EARN_COINS_TOTAL_LEVEL02";
	public const string EARN_COINS_IN_GAME_LEVEL01 = "EARN_COINS_IN_GAME_LEVEL01";
	public const string EARN_COINS_IN_GAME_LEVEL02 = "EARN_COINS_IN_GAME_LEVEL02";
	public const string EARN_COINS_IN_GAME_LEVEL04 = "EARN_COINS_IN_GAME_LEVEL04";
	public const string EARN_COINS_IN_GAME_BEFORE_CHECKPOINT = "EARN_COINS_IN_GAME_BEFORE_CHECKPOINT";
	/// <summary>
	/// The value ends in LVL01 rather than LEVEL01, unlike the field name.
	/// </summary>
	public const string EARN_COINS_WITH_A_SINGLE_BRICK_LEVEL01 = "EARN_COINS_WITH_A_SINGLE_BRICK_LVL01";
	/// <summary>
	/// Height missions run unbroken from LEVEL01 to LEVEL09.
	/// </summary>
	public const string REACH_HEIGHT_LEVEL01 = "REACH_HEIGHT_LEVEL01";
	public const string REACH_HEIGHT_LEVEL02 = "REACH_HEIGHT_LEVEL02";
	public const string REACH_HEIGHT_LEVEL03 = "REACH_HEIGHT_LEVEL03";
	public const string REACH_HEIGHT_LEVEL04 = "REACH_HEIGHT_LEVEL04";
	public const string REACH_HEIGHT_LEVEL05 = "REACH_HEIGHT_LEVEL05";
	public const string REACH_HEIGHT_LEVEL06 = "REACH_HEIGHT_LEVEL06";
	public const string REACH_HEIGHT_LEVEL07 = "REACH_HEIGHT_LEVEL07";
	public const string REACH_HEIGHT_LEVEL08 = "REACH_HEIGHT_LEVEL08";
	public const string REACH_HEIGHT_LEVEL09 = "REACH_HEIGHT_LEVEL09";
	public const string REACH_HEIGHT_NO_MAGIC_LEVEL01 = "REACH_HEIGHT_NO_MAGIC_LEVEL01";
	public const string REACH_HEIGHT_NO_MAGIC_LEVEL03 = "REACH_HEIGHT_NO_MAGIC_LEVEL03";
	public const string REACH_HEIGHT_NO_ROTATE_LEVEL01 = "REACH_HEIGHT_NO_ROTATE_LEVEL01";
	public const string REACH_HEIGHT_NO_ROTATE_LEVEL02 = "REACH_HEIGHT_NO_ROTATE_LEVEL02"; 
	public const string REACH_HEIGHT_NO_ROTATE_LEVEL03 = "REACH_HEIGHT_NO_ROTATE_LEVEL03"; 
	public const string REACH_HEIGHT_NO_ROTATE_LEVEL04 = "REACH_HEIGHT_NO_ROTATE_LEVEL04";
	/// <summary>
	/// The BUILD_TOWER_WITH_BRICKS fields and the BEFORE_CHECKPOINT fields below hold values
	/// starting with BUILD_WITH_, without TOWER. The LARGE and GOLDEN fields keep TOWER in their
	/// values.
	/// </summary>
	public const string BUILD_TOWER_WITH_BRICKS_LEVEL01 = "BUILD_WITH_BRICKS_LEVEL01";
	public const string BUILD_TOWER_WITH_BRICKS_LEVEL02 = "BUILD_WITH_BRICKS_LEVEL02";
	public const string BUILD_TOWER_WITH_BRICKS_LEVEL04 = "BUILD_WITH_BRICKS_LEVEL04";
	public const string BUILD_TOWER_WITH_BRICKS_LEVEL06 = "BUILD_WITH_BRICKS_LEVEL06";
	public const string BUILD_TOWER_WITH_BRICKS_NO_MANA_LEVEL01 = "BUILD_WITH_BRICKS_NO_MANA_LEVEL01";
	/// <summary>
	/// These BEFORE_CHECKPOINT values also shorten CHECKPOINT to CHKPNT and LEVEL to LVL.
	/// </summary>
	public const string BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_LEVEL01 = "BUILD_WITH_BRICK_BEFORE_CHKPNT_LVL01";
	public const string BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_LEVEL03 = "BUILD_WITH_BRICK_BEFORE_CHKPNT_LVL03";
	public const string BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_LEVEL04 = "BUILD_WITH_BRICK_BEFORE_CHKPNT_LVL04";
	public const string BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT_NO_MANA_LEVEL01 = "BUILD_WITH_BRICK_BEFORE_CHKPNT_NO_MANA_LVL01";
	public const string BUILD_TOWER_WITH_LARGE_BRICKS_LEVEL02 = "BUILD_TOWER_WITH_LARGE_BRICKS_LEVEL02";
	public const string BUILD_TOWER_WITH_GOLDEN_BRICKS_LEVEL01 = "BUILD_TOWER_WITH_GOLDEN_BRICKS_LEVEL01";
	public const string BUILD_TOWER_WITH_GOLDEN_BRICKS_LEVEL02 = "BUILD_TOWER_WITH_GOLDEN_BRICKS_LEVEL02";
	public const string HIT_OBSTACLE_ON_SINGLE_TOWER = "HIT_OBSTCALE_ON_SINGLE_TOWER";
	public const string USE_SPELLS_IN_GAME_LEVEL02 = "USE_SPELLS_IN_GAME_LEVEL02";
	public const string USE_MINI_BASES_IN_1_GAME_LEVEL01 = "USE_MINI_BASES_IN_1_GAME_LEVEL01";
	public const string USE_MINI_BASES_IN_1_GAME_LEVEL02 = "USE_MINI_BASES_IN_1_GAME_LEVEL02";
	/// <summary>
	/// The count 5 is part of the identifier text only; nothing in this class stores a count.
	/// </summary>
	public const string USE_5_PETRIFY_SPELLS_TOTAL = "USE_5_PETRIFY_SPELLS_TOTAL"; 
	public const string USE_PETRIFY_SPELLS_IN_GAME = "USE_PETRIFY_SPELLS_IN_GAME";
	public const string USE_SHAPE_SHIFTER_IN_1_GAME = "USE_SHAPE_SHIFTER_IN_1_GAME";
	public const string CHANGE_ICE_BRICKS_INTO_GOLD_LEVEL01 = "CHANGE_ICE_BRICKS_INTO_GOLD_LEVEL01";
	public const string CHANGE_ICE_BRICKS_INTO_GOLD_LEVEL02 = "CHANGE_ICE_BRICKS_INTO_GOLD_LEVEL02";
	public const string USE_UPGRADED_SPELL_LEVEL01 = "USE_UPGRADED_SPELL_LEVEL01";
	public const string USE_UPGRADED_SPELL_LEVEL02 = "USE_UPGRADED_SPELL_LEVEL02";
	/// <summary>
	/// EQUIP_A_HAT, SHARE_A_TOWER and TWO_BIRDS_ONE_STONE have no level suffix, and each value
	/// equals its field name.
	/// </summary>
	public const string EQUIP_A_HAT = "EQUIP_A_HAT";
	public const string SHARE_A_TOWER = "SHARE_A_TOWER";
	public const string TWO_BIRDS_ONE_STONE = "TWO_BIRDS_ONE_STONE";
}
