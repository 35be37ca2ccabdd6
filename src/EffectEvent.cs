/// <summary>
/// Event type names for visual and audio effects and tutorial cues; the payload is optional and an
/// effect may be asked to start after a delay in seconds.
/// </summary>
public class EffectEvent : BaseEvent {

	/// <summary>
	/// Payload telling that a loop or head start stopped by itself rather than being cut short.
	/// </summary>
	public static string NATURAL = "NATURAL";

	public static string SHOW_DRIFTING_MESSAGE = "SHOW_DRIFTING_MESSAGE";
	public static string HIDE_DRIFTING_MESSAGE = "HIDE_DRIFTING_MESSAGE";
	public static string SHOW_DRIFTING_MESSAGE_IN_MENU = "SHOW_DRIFTING_MESSAGE_IN_MENU";
	public static string HIDE_DRIFTING_MESSAGE_IN_MENU = "HIDE_DRIFTING_MESSAGE_IN_MENU";

	public static string LEVEL_UP_START = "LEVEL_UP_START";
	public static string LEVEL_SEAL_SHOWN = "LEVEL_SEAL_SHOWN";
	public static string MANA_DEPLETED = "MANA_DEPLETED";
	public static string NOT_ENOUGH_COINS = "NOT_ENOUGH_COINS";
	public static string PHOTO_FLASH = "PHOTO_FLASH";
	public static string POWER_UP_CAST_STARTED = "POWER_UP_CAST_STARTED";
	public static string UNDO_CAST_STARTED = "UNDO_CAST_STARTED";

	public static string START_CHANGE_OUTFIT = "START_CHANGE_OUTFIT";
	public static string STOP_CHANGE_OUTFIT = "STOP_CHANGE_OUTFIT";
	public static string START_COIN_LOOP = "START_COIN_LOOP";
	public static string STOP_COIN_LOOP = "STOP_COIN_LOOP";
	public static string START_SCORE_LOOP = "START_SCORE_LOOP";
	public static string STOP_SCORE_LOOP = "STOP_SCORE_LOOP";

	public static string TUTORIAL_SHOW_MASTER = "TUTORIAL_SHOW_MASTER";
	public static string TUTORIAL_HIDE_MASTER = "TUTORIAL_HIDE_MASTER";
	public static string TUTORIAL_MASTER_SPEAK_HAPPY = "TUTORIAL_MASTER_SPEAK_HAPPY";
	public static string TUTORIAL_MASTER_SPEAK_NEUTRAL = "TUTORIAL_MASTER_SPEAK_NEUTRAL";
	public static string TUTORIAL_LIGHTNING_LIGHT = "TUTORIAL_LIGHTNING_LIGHT";
	public static string TUTORIAL_REMOVE_BRICKS = "TUTORIAL_REMOVE_BRICKS";
	public static string TUTORIAL_SHOW_HEALTH = "TUTORIAL_SHOW_HEALTH";
	public static string TUTORIAL_SHOW_UNDO_BUTTON = "TUTORIAL_SHOW_UNDO_BUTTON";
	public static string TUTORIAL_SPAWN_BRICK = "TUTORIAL_SPAWN_BRICK";

	private float _delay;

	public EffectEvent(string eventTypeIn, System.Object dataIn = null, float delayIn = 0f) : base(eventTypeIn, dataIn) {
		_delay = delayIn;
	}

	public float delay {
		get { return _delay; }
	}
}
