/// <summary>
/// Event type names for the enemy wizard's introduction, casts and reactions.
/// </summary>
public class EnemyEvent : BaseEvent {

	/// <summary>
	/// Each value equals its own name, and EventManager matches handlers by this exact string, so
	/// changing a value detaches every listener added under the old one.
	/// </summary>
	public static string INTRODUCTION_START = "INTRODUCTION_START";
	public static string INTRODUCTION_STOP = "INTRODUCTION_STOP";
	public static string FEED_FORWARD_START = "FEED_FORWARD_START";
	public static string FEED_FORWARD_STOP = "FEED_FORWARD_STOP";
	public static string CAST_START = "CAST_START";
	public static string CAST_STOP = "CAST_STOP";
	public static string LAUGH_START = "LAUGH_START";
	public static string LIGHTNING_START = "LIGHTNING_START";
	public static string ZAPPED = "ZAPPED";

	/// <summary>
	/// dataIn is optional and is handed to BaseEvent as it is.
	/// </summary>
	public EnemyEvent(string eventTypeIn, System.Object dataIn = null) : base(eventTypeIn, dataIn) {
	}
}
