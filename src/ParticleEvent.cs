/// <summary>
/// Defines particle event type names in START and STOP pairs, with strings equal to their field
/// names. The constructor forwards the type and an optional payload to BaseEvent.
/// </summary>
public class ParticleEvent : BaseEvent {
	
	public ParticleEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	public static string SNOW_START = "SNOW_START";
	public static string SNOW_STOP = "SNOW_STOP";
	
	public static string WIND_START = "WIND_START";
	public static string WIND_STOP = "WIND_STOP";
	
	public static string CONFETTI_START = "CONFETTI_START";
	public static string CONFETTI_STOP = "CONFETTI_STOP";
}
