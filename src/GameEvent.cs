/// <summary>
/// Defines the game-wide event type names as public static strings, each holding the same text as
/// its field name. The constructor hands a type and an optional payload to BaseEvent.
/// AVAILABLE_VALUES gathers 26 of these names into one array.
/// </summary>
public class GameEvent : BaseEvent {

	/// <summary>
	/// dataIn defaults to null, so a type name alone is enough to build an event.
	/// </summary>
	public GameEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	/// <summary>
	/// These fields are static but neither const nor readonly, so any code can reassign them at
	/// runtime. AVAILABLE_VALUES would keep the earlier value.
	/// </summary>
	public static string NONE = "NONE";
	public static string BACK = "BACK";
	public static string NEXT = "NEXT";
	
	/// <summary>
	/// Of this group, only RESET_STATS, SKIP and RESTORE_PURCHASES appear in AVAILABLE_VALUES;
	/// GAME_READY and RESET_GAME do not.
	/// </summary>
	public static string GAME_READY = "GAME_READY";
	public static string RESET_STATS = "RESET_STATS";
	public static string RESET_GAME = "RESET_GAME";
	public static string SKIP = "SKIP";
	public static string RESTORE_PURCHASES = "RESTORE_PURCHASES";
	
	/// <summary>
	/// None of these three names is in AVAILABLE_VALUES.
	/// </summary>
	public static string START_GAME  = "START_GAME";
	public static string GAME_OVER  = "GAME_OVER";
	public static string RESTART  = "RESTART";
	
	/// <summary>
	/// END_GAME is in AVAILABLE_VALUES, but the two ENDED names are not.
	/// </summary>
	public static string END_GAME  = "END_GAME";
	public static string NORMAL_GAME_ENDED  = "NORMAL_GAME_ENDED";
	public static string ABORT_GAME_ENDED  = "ABORT_GAME_ENDED";
	
	/// <summary>
	/// All four REQUEST names are in AVAILABLE_VALUES.
	/// </summary>
	public static string REQUEST_RESUME  = "REQUEST_RESUME";
	public static string REQUEST_RESTART  = "REQUEST_RESTART";
	public static string REQUEST_QUIT  = "REQUEST_QUIT";
	public static string REQUEST_MARKET  = "REQUEST_MARKET";
	
	/// <summary>
	/// From this group, only the SHOW and HIDE pause button names are in AVAILABLE_VALUES.
	/// </summary>
	public static string RESUME  = "RESUME";
	public static string PAUSE  = "PAUSE";
	public static string HIDE_PAUSE_BUTTON  = "HIDE_PAUSE_BUTTON";
	public static string SHOW_PAUSE_BUTTON  = "SHOW_PAUSE_BUTTON";
	public static string CLOSE_CURTAIN  = "CLOSE_CURTAIN";
	public static string CURTAIN_CLOSED  = "CURTAIN_CLOSED";
	public static string CURTAIN_OPENED  = "CURTAIN_OPENED";
	
	public static string ROTATE = "ROTATE";
	
	public static string MOVE_DOWN_STARTED = "MOVE_DOWN_STARTED";
	public static string MOVE_DOWN_STOPPED = "MOVE_DOWN_STOPPED";
	
	/// <summary>
	/// Of the brick and roof names, only ROOF_PLACED is in AVAILABLE_VALUES.
	/// </summary>
	public static string BRICK_SPAWNED = "BRICK_SPAWNED";
	public static string BRICK_PLACED = "BRICK_PLACED";
	public static string BRICK_LIMIT = "BRICK_LIMIT";
	public static string ROOF_SPAWNED = "ROOF_SPAWNED";
	public static string ROOF_PLACED = "ROOF_PLACED";
	
	public static string BRICK_COLLIDED = "BRICK_COLLIDED";
	public static string BRICK_CHANGED = "BRICK_CHANGED";
	
	public static string BRICK_REMOVED = "BRICK_REMOVED";
	public static string BRICK_DROPPED = "BRICK_DROPPED";
	public static string BRICK_DISCARDED = "BRICK_DISCARDED";
	public static string BRICK_MOVED = "BRICK_MOVED";
	public static string BRICK_MOVED_HORIZONTALLY = "BRICK_MOVED_HORIZONTALLY";
	
	public static string NEXT_BRICK_PICKED = "NEXT_BRICK_PICKED";
	
	/// <summary>
	/// No CHECKPOINT name is in AVAILABLE_VALUES.
	/// </summary>
	public static string CHECKPOINT_BEGIN_FREEZING = "CHECKPOINT_BEGIN_FREEZING";
	public static string CHECKPOINT_REACHED = "CHECKPOINT_REACHED";
	public static string CHECKPOINT_SOLIDIFIED = "CHECKPOINT_SOLIDIFIED";
	public static string CHECKPOINT_MSG_MOVE_OUT = "CHECKPOINT_MSG_MOVE_OUT";
	public static string CHECKPOINT_END = "CHECKPOINT_END";
	
	public static string COLOR_CHANGE = "COLOR_CHANGE";

	public static string EXTRA_LIFE = "EXTRA_LIFE";

	public static string START_HEAD_START = "START_HEAD_START";
	public static string STOP_HEAD_START = "STOP_HEAD_START";

	public static string REVIVE_START = "REVIVE_START";
	public static string REVIVE_COMPLETE = "REVIVE_COMPLETE";
	
	public static string FIREWORKS = "FIREWORKS";
	public static string COIN = "COIN";

	public static string DEBUG_LOSE_LIFE = "DEBUG_LOSE_LIFE";
	
	/// <summary>
	/// No POWERUP name is in AVAILABLE_VALUES.
	/// </summary>
	public static string POWERUP_ACQUIRED = "POWERUP_ACQUIRED";
	public static string POWERUP_USED = "POWERUP_USED";
	public static string POWERUP_UPGRADED = "POWERUP_UPGRADED";
	public static string POWERUP_UPGRADED_TO_MAX = "POWERUP_UPGRADED_TO_MAX";
	public static string POWERUP_TRAIL_TARGET_CREATED = "POWERUP_TRAIL_TARGET_CREATED";
	public static string POWERUP_DESPAWNED = "POWERUP_DESPAWNED";
	public static string POWERUP_REPLACED = "POWERUP_REPLACED";
	
	public static string HAT_CHANGED = "HAT_CHANGED";
	public static string SELECTABLE_SHOP_ITEM_EQUIPPED = "SELECTABLE_SHOP_ITEM_EQUIPPED";
	
	public static string OBSTACLE_HIT = "OBSTACLE_HIT";
	
	public static string INGAME_EVENT_STARTED = "INGAME_EVENT_STARTED";
	public static string INGAME_EVENT_ENDED = "INGAME_EVENT_ENDED";
	
	public static string STAR_SHOWN = "STAR_SHOWN";
	public static string SHOW_NEXT_STAR = "SHOW_NEXT_STAR";
	
	/// <summary>
	/// This has the same text as ProgressEvent.LEVEL_UP, so the two type strings compare equal.
	/// </summary>
	public static string LEVEL_UP =  "LEVEL_UP";
	public static string LEVEL_UP_READY =  "LEVEL_UP_READY";
	public static string LEVEL_UP_COMPLETED =  "LEVEL_UP_COMPLETED";
	
	public static string ENEMY_CAST_SEQUENCE_START ="ENEMY_CAST_SEQUENCE_START";
	public static string ENEMY_CAST_SEQUENCE_DONE ="ENEMY_CAST_SEQUENCE_DONE";
	public static string ENEMY_CAST_DONE ="ENEMY_CAST_DONE";
	
	public static string UNDO_USED = "UNDO_USED";
	public static string ENEMY_BLOCKER_USED = "ENEMY_BLOCKER_USED";
	
	public static string USE_DEPLETED_MANA = "USE_DEPLETED_MANA";
	
	public static string TUTORIAL_COMPLETE = "TUTORIAL_COMPLETE";
	public static string TUTORIAL_PANEL_OPEN = "TUTORIAL_PANEL_OPEN";
	
	/// <summary>
	/// Both names are in AVAILABLE_VALUES, as are DEBUG_LOSE_LIFE and BUTTON_DOWN.
	/// </summary>
	public static string MORE_GAMES = "MORE_GAMES";
	public static string FREE_COINS = "FREE_COINS";
	
	public static string BUTTON_DOWN = "BUTTON_DOWN";
	public static string TAP = "TAP";
	
	/// <summary>
	/// START_WORLD, NEXT_WORLD and PREV_WORLD are in AVAILABLE_VALUES; the last three world names
	/// are not.
	/// </summary>
	public static string START_WORLD = "START_WORLD";
	public static string NEXT_WORLD = "NEXT_WORLD";
	public static string PREV_WORLD = "PREV_WORLD";
	public static string WORLD_UNLOCK_SHOWN = "WORLD_UNLOCK_SHOWN";
	public static string WORLD_CHANGE_COMPLETE = "WORLD_CHANGE_COMPLETE";
	public static string WORLD_LEVEL_COMPLETED = "WORLD_LEVEL_COMPLETED";
	
	/// <summary>
	/// None of the ad names is in AVAILABLE_VALUES.
	/// </summary>
	public static string AD_SHOWN = "AD_SHOWN";
	public static string AD_FAILED = "AD_FAILED";
	public static string BANNER_AD_SHOWN = "BANNER_AD_SHOWN";
	public static string BANNER_AD_FAILED = "BANNER_AD_FAILED";

	/// <summary>
	/// HIDE_LOGO and SWOOSH are both in AVAILABLE_VALUES.
	/// </summary>
	public static string HIDE_LOGO = "HIDE_LOGO";

	public static string SWOOSH = "SWOOSH";
	
	//Rewards
	public static string REWARD_STAGE_ENTER = "REWARD_STAGE_ENTER";
	/// <summary>
	/// REWARD_STAGE_ENTER and this EXIT name are in AVAILABLE_VALUES. The animation, last-brick and
	/// lightning names below are not.
	/// </summary>
	public static string REWARD_STAGE_EXIT = "REWARD_STAGE_EXIT";
	
	public static string REWARD_STAGE_ANIM_START = "REWARD_STAGE_ANIM_START";
	public static string REWARD_STAGE_ANIM_END = "REWARD_STAGE_ANIM_END";
	
	public static string REWARD_STAGE_LAST_BRICK = "REWARD_STAGE_LAST_BRICK";
	public static string REWARD_STAGE_START_LIGHTNING = "REWARD_STAGE_START_LIGHTNING";
	
	//Termination stage
	public static string TERMINATION_STAGE_ENTER = "TERMINATION_STAGE_ENTER";
	public static string TERMINATION_STAGE_EXIT = "TERMINATION_STAGE_EXIT";
	public static string ENTER_BRICK_LIMIT_LEVEL = "ENTER_BRICK_LIMIT_LEVEL";
	
	/// <summary>
	/// MAIN_SCENE_ENTERED is in AVAILABLE_VALUES, but BACK_MAIN is not.
	/// </summary>
	public static string BACK_MAIN = "BACK_MAIN";
	public static string MAIN_SCENE_ENTERED = "MAIN_SCENE_ENTERED";

	public static string END_LIGHTNING = "END_LIGHTNING";

	//Background darken
	public static string BACKGROUND_DARKENED = "BACKGROUND_DARKENED";
	public static string DARKEN_ALPHA_CHANGED = "DARKEN_ALPHA_CHANGED";

	//Wind
	public static string WIND_STATE_CHANGED = "WIND_STATE_CHANGED";

	//Powerups
	public static string POWERUP_SPAWNED_FOR_TASK = "POWERUP_SPAWNED_FOR_TASK";
	public static string GAME_QUIT_FOR_TASK = "GAME_QUIT_FOR_TASK";
	
	/// <summary>
	/// Static initializers run in text order, so this array, declared after every name it lists,
	/// captures their values. Placed above them, it would hold 26 nulls. It copies the references,
	/// so reassigning a field later leaves the array unchanged.
	/// </summary>
	public static string[] AVAILABLE_VALUES =
	{
            NONE,
            RESET_STATS,
            RESTORE_PURCHASES,
            REQUEST_RESUME,
            REQUEST_RESTART,
            REQUEST_QUIT,
            REQUEST_MARKET,
            BACK,
            NEXT,
            SKIP,
            MORE_GAMES,
            FREE_COINS,
            DEBUG_LOSE_LIFE,
            BUTTON_DOWN,
            ROOF_PLACED,
            SHOW_PAUSE_BUTTON,
            HIDE_PAUSE_BUTTON,
            START_WORLD,
            NEXT_WORLD,
            PREV_WORLD,
            HIDE_LOGO,
            SWOOSH,
            REWARD_STAGE_ENTER,
            REWARD_STAGE_EXIT,
            MAIN_SCENE_ENTERED,
            END_GAME
        };
}
