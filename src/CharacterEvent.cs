/// <summary>
/// Event type names for the player character; ANIMATION carries the animation event's name.
/// </summary>
public class CharacterEvent : BaseEvent {

	public static string ANIMATION = "ANIMATION";

	public CharacterEvent(string eventTypeIn, System.Object dataIn = null) : base(eventTypeIn, dataIn) {
	}
}
