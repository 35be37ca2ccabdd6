/// <summary>
/// Event type names for the camera; MOVE carries the new camera position.
/// </summary>
public class CameraEvent : BaseEvent {

	public static string MOVE = "MOVE";

	public CameraEvent(string eventTypeIn, System.Object dataIn = null) : base(eventTypeIn, dataIn) {
	}
}
