/*
 * Declares resource keys as string constants, covering particle effects, birds, coins, checkpoint
 * markers, beanstalk and rainbow parts, message panels, dialogs and tutorial pieces. The class has
 * no state or methods, only constants. Most values are upper case, but one block of freeze, star
 * and effect keys is mixed case. Three values start with an underscore instead of naming a full
 * resource.
 */
using UnityEngine;

/// <summary>
/// Every field's value equals its own name, so the identifier seen in code is exactly the string
/// used at run time.
/// </summary>
public class ResourceName  
{
	public const string POOF = "POOF";
	public const string STAR = "STAR";
	public const string STAR_POOF = "STAR_POOF";
	public const string STAR_PARTICLE = "STAR_PARTICLE";
	public const string STAR_PARTICLE_DIPLOMA = "STAR_PARTICLE_DIPLOMA";	
	public const string MISSION_COMPLETED = "MISSION_COMPLETED";
	public const string DANGER_LABEL = "DANGER_LABEL";
	public const string DANGER_FOR_CHARACTER = "DANGER_FOR_CHARACTER";
	public const string FRIEND_SCORE_MARKER = "FRIEND_SCORE_MARKER";
	public const string BREEZE = "BREEZE";
	public const string BIRD_HIT_PARTICLE = "BIRD_HIT_PARTICLE";
	public const string BIRD_TAP_PARTICLE = "BIRD_TAP_PARTICLE";
	public const string UNDO_PARTICLE = "UNDO_PARTICLE";
    public const string FLOATING_POWER_UP = "FLOATING_POWER_UP";
	public const string POWERUP_TRAIL_PARTICLE = "POWERUP_TRAIL_PARTICLE";
	public const string MINI_BASE = "MINI_BASE";
	public const string MINI_BASE_PLANT = "MINI_BASE_PLANT";
	public const string LIGHTNING = "LIGHTNING"; 
	public const string BASK_MESSAGE = "BASK_MESSAGE";
	public const string COIN = "COIN";
	public const string COIN_PARTICLE = "COIN_PARTICLE";
	public const string SUN_RAYS = "SUN_RAYS";
	public const string SUN_RAY = "SUN_RAY";
	public const string LIFE_LOST_CROSS = "LIFE_LOST_CROSS";
	public const string CHECKPOINT_DIAMOND = "CHECKPOINT_DIAMOND";
	public const string CHECKPOINT_HEART = "CHECKPOINT_HEART";
	public const string HEART_SPRITE = "HEART_SPRITE";
	public const string CAST_BLAST_EFFECT = "CAST_BLAST_EFFECT";
	public const string CAST_BLAST = "CAST_BLAST";
	public const string CAMERA_FLASH = "CAMERA_FLASH";
	public const string MANA_FILL = "MANA_FILL";
	public const string FIREWORKS = "FIREWORKS";
	public const string TALK_IN_GAME = "TALK_IN_GAME";
	public const string BIRD = "BIRD";
	public const string BIG_BIRD = "BIG_BIRD";
	public const string POPUP_BACKGROUND_CLOUDS = "POPUP_BACKGROUND_CLOUDS";
	/// <summary>
	/// The low-quality clouds key is separate from POPUP_BACKGROUND_CLOUDS. Nothing in this class
	/// chooses between the two, so the caller must request one or the other.
	/// </summary>
	public const string POPUP_BACKGROUND_CLOUDS_LOW_QUALITY = "POPUP_BACKGROUND_CLOUDS_LOW_QUALITY";
	public const string BIG_BEN = "BIG_BEN";
	public const string LIBERTY = "LIBERTY";
	public const string EIFFEL = "EIFFEL";
	/// <summary>
	/// The four BRICK_PLACED_POOF keys are numbered 1 to 4. This class offers no array of them, so
	/// any choice among them happens outside it.
	/// </summary>
	public const string BRICK_PLACED_POOF_1 = "BRICK_PLACED_POOF_1";
	public const string BRICK_PLACED_POOF_2 = "BRICK_PLACED_POOF_2";
	public const string BRICK_PLACED_POOF_3 = "BRICK_PLACED_POOF_3"; 
	public const string BRICK_PLACED_POOF_4 = "BRICK_PLACED_POOF_4"; 
	public const string BRICK_PLACED_DUST = "BRICK_PLACED_DUST";
	public const string TUTORIAL_WIZARD = "TUTORIAL_WIZARD";
	public const string TUTORIAL_DOTTED_LINE = "TUTORIAL_DOTTED_LINE";
	/// <summary>
	/// The four beanstalk keys cover a vertical part, a horizontal part and inner and outer
	/// corners, each as its own resource.
	/// </summary>
	public const string BEANSTALK_PART_VERTICAL = "BEANSTALK_PART_VERTICAL";
	public const string BEANSTALK_PART_HORIZONTAL = "BEANSTALK_PART_HORIZONTAL";
	public const string BEANSTALK_PART_CORNER_IN = "BEANSTALK_PART_CORNER_IN";
	public const string BEANSTALK_PART_CORNER_OUT = "BEANSTALK_PART_CORNER_OUT";
	public const string DIPLOMA_BACKGROUND = "DIPLOMA_BACKGROUND";
	public const string START_MESSAGE_PANEL = "START_MESSAGE_PANEL";
	public const string DRIFTING_MESSAGE_PANEL = "DRIFTING_MESSAGE_PANEL";
	public const string GUI_DRIFTING_MESSAGE = "GUI_DRIFTING_MESSAGE";
	public const string DRIFTING_BUILDING_MESSAGE = "DRIFTING_BUILDING_MESSAGE";
	public const string DRIFTING_MESSAGE = "DRIFTING_MESSAGE";
	public const string CHECKPOINT_MESSAGE_PANEL = "CHECKPOINT_MESSAGE_PANEL";
	public const string REWARD_MESSAGE_PANEL = "REWARD_MESSAGE_PANEL";
	public const string TEXT_BUBBLE_ENEMY = "TEXT_BUBBLE_ENEMY";
	public const string RUIN_PART = "RUIN_PART";
	public const string RAINBOW_PART = "RAINBOW_PART";
	/// <summary>
	/// _ANIMATION, _ICON and _IN_GAME are the only values here that begin with an underscore.
	/// </summary>
	public const string _ANIMATION = "_ANIMATION";
	public const string _ICON = "_ICON";
	public const string _IN_GAME = "_IN_GAME";
	public const string SHOP_SPACER = "SHOP_SPACER";
    /// <summary>
    /// FLOATING_POWER_UP_WITH_CLOUD is a separate key from FLOATING_POWER_UP; neither value is
    /// built from the other here.
    /// </summary>
    public const string FLOATING_POWER_UP_WITH_CLOUD = "FLOATING_POWER_UP_WITH_CLOUD";
    /// <summary>
    /// The seven freeze keys cover bricks I, T and S, two L variants and two Z variants. Like the
    /// keys just below them, they keep mixed-case values.
    /// </summary>
    public const string BrickIFreeze = "BrickIFreeze";
    public const string BrickTFreeze = "BrickTFreeze";
    public const string BrickSFreeze = "BrickSFreeze";
    public const string BrickL1Freeze = "BrickL1Freeze";
    public const string BrickL2Freeze = "BrickL2Freeze";
    public const string BrickZ1Freeze = "BrickZ1Freeze";
    public const string BrickZ2Freeze = "BrickZ2Freeze";
	public const string ExtraWidthStar = "ExtraWidthStar";
	public const string MagicToEnergy = "MagicToEnergy";
    public const string BrickDropEffect = "BrickDropEffect";
    public const string CastBang = "CastBang";
	/// <summary>
	/// The dying effects and bubbles come as left and right pairs, each side with its own key.
	/// </summary>
	public const string DYING_LEFT_EFFECT = "DYING_LEFT_EFFECT";
	public const string DYING_RIGHT_EFFECT = "DYING_RIGHT_EFFECT";
	public const string DYING_BUBBLE_LEFT = "DYING_BUBBLE_LEFT";
	public const string DYING_BUBBLE_RIGHT = "DYING_BUBBLE_RIGHT";
	public const string DYING_ENERGY_FIRE = "DYING_ENERGY_FIRE";
	public const string DYING_ENERGY_UPGRADE = "DYING_ENERGY_UPGRADE";
	public const string THINKING_BUBBLE = "THINKING_BUBBLE";
	public const string SUBJECT_UI = "SUBJECT_UI";
    public const string GRADIENT_NUMBER_PANEL = "GRADIENT_NUMBER_PANEL";
	public const string GRADIENT_WIDTH_PANEL = "GRADIENT_WIDTH_PANEL";
	public const string WATER_FULL_ITEM = "WATER_FULL_ITEM";
	public const string SPEED_LIMIT_LINE = "SPEED_LIMIT_LINE";
	/// <summary>
	/// The dialog keys here end in _DIALOG, apart from RANKING_ITEM, which sits among them.
	/// </summary>
	public const string DAILY_TASK_DIALOG = "DAILY_TASK_DIALOG";
	public const string RANKING_LIST_DIALOG = "RANKING_LIST_DIALOG";
	public const string RANKING_ITEM = "RANKING_ITEM";
	public const string END_GAME_DIALOG = "END_GAME_DIALOG";
	public const string NICKNAME_INPUT_DIALOG = "NICKNAME_INPUT_DIALOG";
	public const string ACTIVATION_CODE_INPUT_DIALOG = "ACTIVATION_CODE_INPUT_DIALOG";
	public const string TUTORIAL_HAND = "TUTORIAL_HAND";
}
