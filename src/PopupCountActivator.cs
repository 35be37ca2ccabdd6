/*
 * Keeps this object active only while the number of open popups lies between the min and max, both
 * inclusive. On an open event it adds one to the manager's count, counting the popup being opened.
 * On a close event it uses the manager's count as it is.
 */
using UnityEngine;

public class PopupCountActivator : MonoBehaviour {

	public int activePopupCountMin = 0;
	public int activePopupCountMax = 1;

	
	// UNITY FUNCTIONS ==============================
	
	void Start()
	{
		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.OPEN, _HandlePopupOpen);
		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSE, _HandlePopupClose);
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.OPEN, _HandlePopupOpen);
			Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSE, _HandlePopupClose);
		}
	}

	// EVENT HANDLERS ===============================

	private void _HandlePopupOpen(BaseEvent evt)
	{
		int popupCount = Singleton<PopupManager>.Instance.openPopupCount + 1;
		_HandlePopupCountChanged(popupCount);
	}

	private void _HandlePopupClose(BaseEvent evt)
	{
		int popupCount = Singleton<PopupManager>.Instance.openPopupCount;
		_HandlePopupCountChanged(popupCount);
	}

	private void _HandlePopupCountChanged(int openPopupCount)
	{
		// With min 0 and max 1: one open popup keeps the object active, and a second one hides it.
		if (openPopupCount < activePopupCountMin || openPopupCount > activePopupCountMax) {
			gameObject.SetActive(false);
		} else {
			gameObject.SetActive(true);
		}
	}
}
