/*
 * Keeps the daily-task button disabled until the player has reached the second world, and opens
 * the daily task dialog on click. Start sets the first state from WorldManager. When the button is
 * locked, Start subscribes to that world's unlock event. The handler and OnDestroy both remove
 * that subscription.
 */
using UnityEngine;

public class DailyTaskButton : MonoBehaviour {

    private const string _needWorldName = "WORLD_2";
    private const int _needWorldIndex = 1;

    private UIButton _button;

	// Use this for initialization
	void Start() {
        _button = GetComponent<UIButton>();

        // A newlyWorldIndex of 0 leaves the button locked. A value of 1 or higher enables it at
        // once.
        if (Singleton<WorldManager>.Instance.newlyWorldIndex >= _needWorldIndex)
        {
            _button.isEnabled = true;
        }
        else {
            _button.isEnabled = false;
            Singleton<EventManager>.Instance.AddEventListener(_needWorldName + "UnlockShown", _HandleTargetWorldUnlocked);
        }
	}

    void OnDestroy() {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(_needWorldName + "UnlockShown", _HandleTargetWorldUnlocked);
        }
    }

    private void _HandleTargetWorldUnlocked(BaseEvent evt) {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(_needWorldName + "UnlockShown", _HandleTargetWorldUnlocked);
        }

        _button.isEnabled = true;
    }

	void OnClick() {
        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent(DialogEvent.DIALOG_CREATED, DialogType.DAILY_TASK));
	}
}
