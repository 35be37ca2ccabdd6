/// <summary>
/// Event type names for the wizard's cast effects: the cast itself and the darkened sky and clouds
/// around it.
/// </summary>
public class CastEffectEvent : BaseEvent {

	public static string CAST_EFFECT_STARTED = "CAST_EFFECT_STARTED";
	public static string CAST_EFFECT_COMPLETE = "CAST_EFFECT_COMPLETE";
	public static string DARK_SKY = "DARK_SKY";
	public static string DARK_SKY_DONE = "DARK_SKY_DONE";
	public static string DARK_CLOUDS = "DARK_CLOUDS";
	public static string DARK_CLOUDS_DONE = "DARK_CLOUDS_DONE";

	public CastEffectEvent(string eventTypeIn, System.Object dataIn = null) : base(eventTypeIn, dataIn) {
	}
}
