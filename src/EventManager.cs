using System.Collections.Generic;

/// <summary>
/// Routes events by type name to the handlers added for that name, in the order they were added.
/// </summary>
public class EventManager : Singleton<EventManager> {

	private Dictionary<string, List<DelegateEventHandler>> _listeners = new Dictionary<string, List<DelegateEventHandler>>();

	/// <summary>
	/// The same handler added twice is called twice; callers check HasEventListener first.
	/// </summary>
	public void AddEventListener(string type, DelegateEventHandler handler) {
		List<DelegateEventHandler> handlers;
		if (!_listeners.TryGetValue(type, out handlers)) {
			handlers = new List<DelegateEventHandler>();
			_listeners.Add(type, handlers);
		}
		handlers.Add(handler);
	}

	/// <summary>
	/// Delegates of the same method on the same target are equal, so a new DelegateEventHandler
	/// removes the one added earlier.
	/// </summary>
	public void RemoveEventListener(string type, DelegateEventHandler handler) {
		List<DelegateEventHandler> handlers;
		if (_listeners.TryGetValue(type, out handlers)) {
			handlers.Remove(handler);
		}
	}

	public bool HasEventListener(string type, DelegateEventHandler handler) {
		List<DelegateEventHandler> handlers;
		return _listeners.TryGetValue(type, out handlers) && handlers.Contains(handler);
	}

	/// <summary>
	/// Runs over a copy of the handlers, so handlers that add or remove listeners do not break the
	/// dispatch: everyone listening when it starts is called.
	/// </summary>
	public void DispatchEvent(BaseEvent evt) {
		List<DelegateEventHandler> handlers;
		if (_listeners.TryGetValue(evt.type, out handlers)) {
			foreach (DelegateEventHandler handler in handlers.ToArray()) {
				handler(evt);
			}
		}
	}
}
