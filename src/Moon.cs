/*
 * Moon that stays hidden until the tower reaches level 7 and then rises into place; a game reset
 * hides it again.
 */
using UnityEngine;
using System.Collections;

public class Moon : MonoBehaviour {

	Vector3 _pos;
	bool _showing;

	// Use this for initialization
	void Start () {
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, _HandleResetGame);
		Singleton<EventManager>.Instance.AddEventListener("TowerLevel", _HandleTowerLevelChanged);

		// The position is saved before _Reset moves the object, so the tween target is the scene
		// position rather than y -1000.
		_pos = transform.localPosition;

		_Reset();
	}

	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, _HandleResetGame);
			Singleton<EventManager>.Instance.RemoveEventListener("TowerLevel", _HandleTowerLevelChanged);
		}
	}

	void _Reset() {
		_showing = false;
		gameObject.SetActive(false);
		Vector3 pos = _pos;
		pos.y = -1000;
		gameObject.transform.localPosition = pos;
	}
	void _HandleResetGame(BaseEvent evt) {
		_Reset();
	}
	void _HandleTowerLevelChanged(BaseEvent evt) {
		// _showing blocks a repeat tween on later TowerLevel events until a reset clears it.
		if (!_showing && Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") == 7) {
			_showing = true;
			gameObject.SetActive(true);

			Hashtable hash = new Hashtable();
			hash.Add("time", 2);
			hash.Add("position", _pos);
			hash.Add("islocal", true);
			
			iTween.MoveTo(gameObject, hash);
		}
	}
}
