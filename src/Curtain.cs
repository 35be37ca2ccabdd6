using UnityEngine;

/// <summary>
/// The curtain drawn across the screen between menus and play: CLOSE_CURTAIN draws it shut,
/// CURTAIN_CLOSED follows, then it opens again and CURTAIN_OPENED follows. Runs while paused.
/// </summary>
public class Curtain : MonoBehaviour {
	public float time = 0.3f;

	private void Start() {
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CLOSE_CURTAIN, _HandleClose);
	}

	private void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CLOSE_CURTAIN, _HandleClose);
		}
	}

	private void _HandleClose(BaseEvent evt) {
		_Tween(Vector3.one, "_HandleClosed");
	}

	private void _HandleClosed() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CURTAIN_CLOSED));
		_Tween(new Vector3(0, 1, 1), "_HandleOpened");
	}

	private void _HandleOpened() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CURTAIN_OPENED));
	}

	private void _Tween(Vector3 scale, string oncomplete) {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", scale, "time", time, "ignoretimescale", true, "oncomplete", oncomplete));
	}
}
