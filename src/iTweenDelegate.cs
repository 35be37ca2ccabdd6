/*
 * Raises OnComplete or OnUpdate when _OnITweenComplete or _OnITweenUpdate runs, passing this
 * component and its GameObject; with no subscribers, nothing happens.
 */
using UnityEngine;

public class iTweenDelegate : MonoBehaviour {

	public delegate void iTweenDelegateEventHandler(iTweenDelegate tweenDelegate, GameObject gameObject);
	public event iTweenDelegateEventHandler OnComplete;
	public event iTweenDelegateEventHandler OnUpdate;

	private void _OnITweenComplete() {
		if(OnComplete != null) {
			OnComplete(this, gameObject);
		}
	}
	
	private void _OnITweenUpdate() {
		if(OnUpdate != null) {
			OnUpdate(this, gameObject);
		}
	}
	
}
