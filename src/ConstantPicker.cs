using System;

/// <summary>
/// Inspector field that holds one of a class's name constants, such as a state, var or event name.
/// Serializable so the choice is stored with the owning object.
/// </summary>
[Serializable]
public class ConstantPicker {

	/// <summary>
	/// The chosen name.
	/// </summary>
	public string selected = string.Empty;

	/// <summary>
	/// Label the inspector shows beside the choice.
	/// </summary>
	public string editorName = "Name";
}
