/*
 * Adds a waiting step to the base game controller before real play begins; the play listeners and
 * rotation come from base.Enable. It moves to GAME along one of two paths: a finished tutorial, or
 * the first brick event.
 */
using UnityEngine;

/// <summary>
/// Intro state controller.  Starts the selected world game and either starts playing
/// any outstanding tutorials or, if none are set, waits until a brick is pulled out
/// from the surrounding bricks before setting the state to the 'GAME' state
/// </summary>
public class IntroStateController : GameStateController {

    public override void Enable(string prevStateName, object data = null) {
        // base.Enable comes first so popup pausing and rotation are active during the intro.
        base.Enable(prevStateName, data);

        // The current tutorial is updated before the game starts, so hasActiveTutorial below
        // reflects it.
        Singleton<TutorialsManager>.Instance.UpdateCurrentTutorial(false);
        _StartGame();

        if (Singleton<TutorialsManager>.Instance.hasActiveTutorial) {
            Singleton<TutorialsManager>.Instance.OnTutorialComplete += HandleTutorialComplete;
            Singleton<TutorialsManager>.Instance.StartTutorials();
        } else {
            // Placing, dropping or discarding a brick all count as the first move.
            Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleFirstBrickUsed);
            Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DROPPED, _HandleFirstBrickUsed);
            Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DISCARDED, _HandleFirstBrickUsed);
        }
    }

    public override void Disable(string prevStateName) {
        // The brick listeners are removed whichever path was taken; tutorials are stopped only if
        // one is still active.
        base.Disable(prevStateName);
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleFirstBrickUsed);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED, _HandleFirstBrickUsed);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DISCARDED, _HandleFirstBrickUsed);
        }

        if (Singleton<TutorialsManager>.exists && Singleton<TutorialsManager>.Instance.hasActiveTutorial) {
            Singleton<TutorialsManager>.Instance.OnTutorialComplete -= HandleTutorialComplete;
            Singleton<TutorialsManager>.Instance.StopTutorials();
        }
    }

    private void HandleTutorialComplete(TutorialsManager tutorialsManager) {
        // Unsubscribes and stops the tutorials before the state change, so GAME does not start
        // with a tutorial still running.
        Singleton<TutorialsManager>.Instance.OnTutorialComplete -= HandleTutorialComplete;
        Singleton<TutorialsManager>.Instance.StopTutorials();

        // Health is reset to the configured start value when leaving a tutorial.
        Singleton<VarManager>.Instance.SetVar("Health", Singleton<SettingsManager>.Instance.startHealth);
        Singleton<StateManager>.Instance.state = "GAME";
    }

    private void _HandleFirstBrickUsed(BaseEvent evt) {
        // Any first brick event switches to GAME.
        Singleton<StateManager>.Instance.state = "GAME";
    }
}
