/*
 * Closes the assigned popup through PopupManager when the chosen trigger fires. NGUI sends hover,
 * press, click and double-click messages, and each handler forwards only when the component is
 * enabled and the trigger matches. Send does nothing while popup is unassigned.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonPopupClose : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}
	
	public GameObject popup;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;
	
	private bool mStarted = false;
	private bool mHighlighted = false;

	void Start()
	{
		mStarted = true;
	}

	void OnEnable()
	{
		// Re-checks the hover state when re-enabled after being highlighted, so a mouse-out
		// trigger fires if the pointer left while disabled.
		if (mStarted && mHighlighted) OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover(bool isOver)
	{
		if (enabled)
		{
			// && binds tighter than ||, so this reads (over and OnMouseOver) or (not over and
			// OnMouseOut).
			if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut)
			{
				Send();
			}
			mHighlighted = isOver;
		}
	}
	
	void OnPress(bool isPressed)
	{
		if (enabled)
		{
			// The press triggers on the down event and the release triggers on the up event of the
			// same message.
			if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease)
			{
				Send();
			}
		}
	}
	
	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }
	void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

	void Send()
	{
		if (popup == null) return;

		Singleton<PopupManager>.Instance.ClosePopup(popup);
	}
}
