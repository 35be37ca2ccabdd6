/*
 * Uses the same trigger handling as the single-popup closer, but Send closes whichever popup is on
 * top instead of a chosen one.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonPopupCloseTop : MonoBehaviour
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
		// Re-applies the hover when re-enabled while highlighted, so a mouse-out trigger is not
		// missed.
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
			// Fires on press-down for OnPress and on release for OnRelease.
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
		Singleton<PopupManager>.Instance._CloseTopPopup();
	}
	
}
