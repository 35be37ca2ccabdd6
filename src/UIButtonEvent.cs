using UnityEngine;

/// <summary>
/// Button that dispatches the picked game event (one of GameEvent.AVAILABLE_VALUES) when NGUI
/// reports a click.
/// </summary>
public class UIButtonEvent : MonoBehaviour {
	public EventPicker eventPicker = new EventPicker();

	private void OnClick() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(eventPicker.selected));
	}
}
