/*
 * Opens the picked popup when the chosen trigger fires. Two optional limits apply: the current
 * state must equal the picked state, and no popup may already be open. Hover, press, click and
 * double-click handling matches the popup-close buttons.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonPopupOpen : MonoBehaviour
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
	
	public PopupPicker popupPicker;
	public StatePicker statePicker;
	public bool onlyInState;
    public bool onlyAsFirstPopup;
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
		// Re-applies the hover when re-enabled while highlighted, so hover triggers stay in step
		// with the pointer.
		if (mStarted && mHighlighted) OnHover(UICamera.IsHighlighted(gameObject));
	}
	
	void OnHover(bool isOver)
	{
		if (enabled)
		{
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
		// With onlyInState off, the state is not checked at all.
		if (!onlyInState || Singleton<StateManager>.Instance.state == statePicker.selected) {
            // With onlyAsFirstPopup on and one popup already open, nothing opens; with zero open,
            // it proceeds.
            if (!onlyAsFirstPopup || (onlyAsFirstPopup && Singleton<PopupManager>.Instance.openPopupCount == 0)) {
                Singleton<PopupManager>.Instance.openPopup(popupPicker.selected, false);
            }
		}
	}
}
