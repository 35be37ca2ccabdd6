/// <summary>
/// Popup requests and notices. REQUEST_OPEN carries the popup name and whether it opens without
/// its tween; CLOSED carries the number of popups still open.
/// </summary>
public class PopupEvent : BaseEvent {

	public static string REQUEST_OPEN = "REQUEST_OPEN";
	public static string OPEN = "OPEN";
	public static string CLOSE = "CLOSE";
	public static string CLOSED = "CLOSED";

	private bool _instant;

	public PopupEvent(string eventTypeIn, System.Object dataIn = null, bool instantIn = false) : base(eventTypeIn, dataIn) {
		_instant = instantIn;
	}

	public bool instant {
		get { return _instant; }
	}
}
