using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens popups by name from their registered prefabs as children of its own object, keeps them in
/// a stack and closes the top one or a given one, tweening them in and out.
/// </summary>
public class PopupManager : Singleton<PopupManager> {

	private const float _TWEEN_TIME = 0.3f;

	private Dictionary<string, string> _popupPaths = new Dictionary<string, string>();
	private List<GameObject> _openPopups = new List<GameObject>();

	public int openPopupCount {
		get { return _openPopups.Count; }
	}

	public void Init() {
		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.REQUEST_OPEN, _HandleRequestOpen);
	}

	private void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.REQUEST_OPEN, _HandleRequestOpen);
		}
	}

	public void RegisterPopup(string popupName, string resourcePath) {
		_popupPaths[popupName] = resourcePath;
	}

	/// <summary>
	/// OPEN is dispatched before the popup joins the stack, so its listeners read the count without
	/// it. Ignoring time scale, the tween also runs while the game is paused.
	/// </summary>
	public void openPopup(string popupName, bool instant = false) {
		GameObject popup = NGUITools.AddChild(gameObject, Resources.Load(_popupPaths[popupName], typeof(GameObject)) as GameObject);

		Singleton<EventManager>.Instance.DispatchEvent(new PopupEvent(PopupEvent.OPEN, popupName, instant));
		_openPopups.Add(popup);
		popup.GetComponent<BasePopup>().HandlePopupOpen();

		if (instant) {
			_HandleOpenComplete(popup);
		} else {
			popup.transform.localScale = Vector3.zero;
			iTween.ScaleTo(popup, iTween.Hash("scale", Vector3.one, "time", _TWEEN_TIME, "easetype", iTween.EaseType.easeOutBack, "ignoretimescale", true,
				"oncomplete", "_HandleOpenComplete", "oncompletetarget", gameObject, "oncompleteparams", popup));
		}
	}

	/// <summary>
	/// The popup leaves the stack at once, so CLOSE listeners read the count without it; CLOSED
	/// follows once it is destroyed, carrying the number of popups still open.
	/// </summary>
	public void ClosePopup(GameObject popup) {
		if (!_openPopups.Remove(popup)) {
			return;
		}

		popup.GetComponent<BasePopup>().HandlePopupClose();
		Singleton<EventManager>.Instance.DispatchEvent(new PopupEvent(PopupEvent.CLOSE, popup));

		iTween.Stop(popup);
		iTween.ScaleTo(popup, iTween.Hash("scale", Vector3.zero, "time", _TWEEN_TIME, "easetype", iTween.EaseType.easeInBack, "ignoretimescale", true,
			"oncomplete", "_HandleCloseComplete", "oncompletetarget", gameObject, "oncompleteparams", popup));
	}

	public void _CloseTopPopup() {
		if (_openPopups.Count > 0) {
			ClosePopup(_openPopups[_openPopups.Count - 1]);
		}
	}

	private void _HandleRequestOpen(BaseEvent evt) {
		openPopup((string) evt.data, ((PopupEvent) evt).instant);
	}

	private void _HandleOpenComplete(GameObject popup) {
		popup.GetComponent<BasePopup>().HandlePopupOpened();
	}

	private void _HandleCloseComplete(GameObject popup) {
		Destroy(popup);
		Singleton<EventManager>.Instance.DispatchEvent(new PopupEvent(PopupEvent.CLOSED, openPopupCount));
	}
}
