/*
 * Starts infinite mode from a button. A click asks for the curtain to close and waits for the
 * curtain-closed event. It then sets the game type and switches the state to the intro or to the
 * main state.
 */
using UnityEngine;

public class InfiniteButton : MonoBehaviour {
    void OnDestroy() {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        }
    }

	void OnClick() {
        Singleton<EventManager>.Instance.DispatchEvent(new BaseEvent(GameEvent.CLOSE_CURTAIN, null));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
	}

    private void _HandleCurtainClosed(BaseEvent evt) {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        }

        Singleton<GameManager>.Instance.gameType = GameType.INFINITE;

        // Goes to INTRO when either tutorial flag is false, unless tutorials are disabled in the
        // debug settings.
        if ((!Singleton<VarManager>.Instance.GetVar<bool>("TUTORIAL_CONTROLS") ||
            !Singleton<VarManager>.Instance.GetVar<bool>("RETURNING_USER")) &&
            Singleton<SettingsManager>.Instance.debugDisableTutorials == false)
        {
            Singleton<StateManager>.Instance.state = "INTRO";
        }
        else {
            Singleton<StateManager>.Instance.state = "MAIN";
        }
    }
}
