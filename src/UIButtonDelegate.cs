using UnityEngine;

/// <summary>
/// Button that raises OnClickEvent when NGUI reports a click; the event's data is the button's
/// object.
/// </summary>
public class UIButtonDelegate : MonoBehaviour
{
	/// <summary>
	/// Kept as NGUI's button message scripts have it; clicks reach only this object's OnClick.
	/// </summary>
	public bool includeChildren = false;

	public event DelegateEventHandler OnClickEvent;

	private void OnClick()
	{
		if (OnClickEvent != null)
		{
			OnClickEvent(new BaseEvent("OnClick", gameObject));
		}
	}
}
