/*
 * Back button: a click closes the curtain, and once CURTAIN_CLOSED arrives the game type switches
 * to MAIN.
 */
using UnityEngine;

public class InfiniteBackButton : MonoBehaviour {
	void Start () {
	}
	
	void Update () {	
	}

	void OnClick() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CLOSE_CURTAIN));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
	}

	void _HandleCurtainClosed(BaseEvent evt) {
		if (Singleton<EventManager>.exists) {
			// The listener removes itself, so a later curtain close does not switch the game type
			// again.
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
		}
		Singleton<GameManager>.Instance.gameType = GameType.MAIN;
	}
}
