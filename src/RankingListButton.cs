/*
 * Opens the ranking list, showing a nickname prompt before it the first time. That first click
 * shows the nickname dialog and waits for a dialog to close. It then clears the first-time flag
 * and opens the list.
 */
using UnityEngine;

public class RankingListButton : MonoBehaviour {
    void OnClick() {
        bool firstTime = Singleton<VarManager>.Instance.GetVar<bool>("FIRST_OPEN_RANKING_LIST");

        if (firstTime)
        {
            Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent(DialogEvent.DIALOG_CREATED, DialogType.NICKNAME_INPUT));
            Singleton<EventManager>.Instance.AddEventListener(DialogEvent.DIALOG_CLOSED, _HandleDialogClosed);
        }
        else {
            Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent(DialogEvent.DIALOG_CREATED, DialogType.RANKING_LIST));
        }
    }

    /// <summary>
    /// Reacts to the first DIALOG_CLOSED after the prompt, whichever dialog closed, and
    /// unsubscribes so it runs once.
    /// </summary>
    private void _HandleDialogClosed(BaseEvent evt) {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(DialogEvent.DIALOG_CLOSED, _HandleDialogClosed);
        }

        Singleton<VarManager>.Instance.SetVar<bool>("FIRST_OPEN_RANKING_LIST", false);

        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent(DialogEvent.DIALOG_CREATED, DialogType.RANKING_LIST));
    }
}
