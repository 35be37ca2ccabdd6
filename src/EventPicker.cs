using System;

/// <summary>
/// Serializable so the chosen event name is stored with the owning object.
/// </summary>
[Serializable]
public class EventPicker : ConstantPicker {

	public EventPicker() {
		editorName = "Event Name";
	}
}
