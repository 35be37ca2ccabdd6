/// <summary>
/// An event as EventManager dispatches it: the type name listeners register under and an optional
/// payload.
/// </summary>
public class BaseEvent {

	private string _type;
	private object _data;

	public BaseEvent(string typeIn, object dataIn = null) {
		_type = typeIn;
		_data = dataIn;
	}

	public string type {
		get { return _type; }
	}

	public object data {
		get { return _data; }
	}
}
