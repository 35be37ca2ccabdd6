/*
 * One-shot blur ghost: it fades its alpha from 0.25 to 0 over 0.15 seconds, moving 0.1 further in
 * z on each tween update, then destroys itself.
 */
using UnityEngine;

public class SpeedUpMotionBlurEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.25f, "to", 0, "time", 0.15f, "delay", 0, "includeChildren", false,
			"onupdate", "OnUpdateTween", "oncomplete", "_DestroyObject", "oncompletetarget", gameObject));
	}

	void OnUpdateTween(float value) {
		Vector3 tmpPos = gameObject.transform.position;
		tmpPos.z += 0.1f;
		gameObject.transform.position = tmpPos;

		TK2dUtil.ChangeAlphaColor(gameObject, value);
	}
	void _DestroyObject() {
		Destroy(gameObject);
	}
}
