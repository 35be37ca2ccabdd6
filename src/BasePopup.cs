using UnityEngine;

/// <summary>
/// Base of every popup prefab that PopupManager opens: _Init runs at Start and _Cleanup when the
/// popup is destroyed; the manager calls the Handle methods as the popup opens and closes.
/// </summary>
public class BasePopup : MonoBehaviour {

	private void Start() {
		_Init();
	}

	private void OnDestroy() {
		_Cleanup();
	}

	protected virtual void _Init() {
	}

	protected virtual void _Cleanup() {
	}

	/// <summary>
	/// Called as soon as the popup is created, before it has tweened in (and before Start).
	/// </summary>
	public virtual void HandlePopupOpen() {
	}

	/// <summary>
	/// Called once the popup has tweened in, or at once when it was opened instantly.
	/// </summary>
	public virtual void HandlePopupOpened() {
	}

	/// <summary>
	/// Called when the popup starts to close; it is destroyed after its tween out.
	/// </summary>
	public virtual void HandlePopupClose() {
	}
}
