/*
 * Controls active play: Enable hooks popup events to pause play and hide or show the pause button,
 * enables rotation, and in task mode listens for a quit. UpdateController, called each frame, ends
 * the round when TaskManager.EndGame reports true in task mode, or when Health drops to 0 or below
 * in infinite mode, and picks the next state. IntroStateController builds on this class through
 * base.Enable and base.Disable.
 */
using UnityEngine;

public class GameStateController : BaseStateController {

    /// <summary>
    /// Set once a task round ends, so the end sequence is not started again during the 1.7 s wait
    /// for BASK.
    /// </summary>
    private bool _gameOverFlag;

    public override void Enable(string prevStateName, object data = null) {
        base.Enable(prevStateName, data);

        _gameOverFlag = false;

        Singleton<EventManager>.Instance.AddEventListener(PopupEvent.OPEN, _HandlePopupOpen);
        Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, _HandlePopupClosed);

        //special case task mode
        if (Singleton<GameManager>.Instance.gameType == GameType.TASK) {
            // The quit listener is only added in task mode; Disable removes it only if gameType is
            // still TASK then.
            Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_QUIT_FOR_TASK, _HandleGameQuitForTask);
        }

        //Unlock Rotation
        Singleton<VarManager>.Instance.SetVar("RotationAllowed", 1);
    }

    /// <summary>
    /// Listener removal is skipped when no EventManager exists.
    /// </summary>
    public override void Disable(string prevStateName) {

        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.OPEN, _HandlePopupOpen);
            Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _HandlePopupClosed);

            if (Singleton<GameManager>.Instance.gameType == GameType.TASK) {
                Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_QUIT_FOR_TASK, _HandleGameQuitForTask);

            }
        }

    }

    public override void UpdateController() {
        // Nothing is checked while paused, while rewarding, or after a task round has ended.
        if (Singleton<GameManager>.Instance.paused || Singleton<RewardStage>.Instance.rewarding || _gameOverFlag) return;

        if (Singleton<GameManager>.Instance.gameType == GameType.TASK) {
            // A completed task goes to PLACE_ROOF; a failed one skips the roof and reaches BASK
            // after 1.7 s.
            if (Singleton<TaskManager>.Instance.EndGame()) {
                Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_OVER));
                _gameOverFlag = true;
                if (Singleton<TaskManager>.Instance.CompleteTask()) {
                    Singleton<StateManager>.Instance.state = "PLACE_ROOF";
                }
                else {
                    //Unity won't disable the close button for 1 frame, so we force that to happen now.
                    Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_PLACED));
                    // Spawning is paused and the roof spawn prepared before the delayed switch to
                    // BASK.
                    Singleton<BrickManager>.Instance.PauseSpawn();
                    Singleton<BrickManager>.Instance.PrepareRoofSpawn();
                    Invoke("_ChangeToBask", 1.7f);
                }
            }
        }
        else {
            // Only infinite mode ends on Health; with TUTORIAL_MISSIONS set, an END_GAME dialog is
            // sent instead of changing state.
            if (Singleton<GameManager>.Instance.gameType == GameType.INFINITE && Singleton<VarManager>.Instance.GetVar<int>("Health") <= 0) {
                if (!Singleton<VarManager>.Instance.GetVar <bool>("TUTORIAL_MISSIONS")) {
                    Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_OVER));
                    Singleton<StateManager>.Instance.state = "PLACE_ROOF";
                }
                else {
                    Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CREATED", DialogType.END_GAME));
                }
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke.
    /// </summary>
    private void _ChangeToBask() {
        Singleton<StateManager>.Instance.state = "BASK";
    }

    // HANDLERS
    private void _HandlePopupOpen(BaseEvent evt) {
        // Any popup pauses the game and hides the pause button.
        Singleton<GameManager>.Instance.paused = true;
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.HIDE_PAUSE_BUTTON));

    }


    private void _HandlePopupClosed(BaseEvent evt) {
        // The pause button returns only when no popup is left open.
        if (Singleton<PopupManager>.Instance.openPopupCount <= 0) {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SHOW_PAUSE_BUTTON));
        }
    }

    /// <summary>
    /// Quitting a task sends END_GAME and ABORT_GAME_ENDED, resets, sends RESET_GAME, then switches
    /// to MAIN.
    /// </summary>
    private void _HandleGameQuitForTask(BaseEvent evt) {
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.END_GAME));
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ABORT_GAME_ENDED));
        _Reset();
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESET_GAME));
        Singleton<StateManager>.Instance.state = "MAIN";
    }
}
