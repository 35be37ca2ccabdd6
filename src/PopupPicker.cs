using System;

/// <summary>
/// Serializable so the chosen popup name is stored with the owning object.
/// </summary>
[Serializable]
public class PopupPicker : ConstantPicker {

	public PopupPicker() {
		editorName = "Popup Name";
	}
}
