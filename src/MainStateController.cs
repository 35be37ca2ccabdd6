/*
 * Runs the world-select menu. _Init caches the menu widgets and the starting world index. Enable
 * plays menu music, steps the selection to any newly unlocked world, wires swipe and button
 * events, and syncs the view. Each world change shows or hides the widgets and tweens a float
 * index from the last shown value to the current world over 0.5 s into
 * WorldSelectManager.worldIndex. When the tween ends, the unlock animation plays or the state may
 * jump to INTRO. While an unlock is on show, the prev and next button events are ignored until
 * WORLD_UNLOCK_SHOWN arrives.
 */
using UnityEngine;
using System.Collections;

public class MainStateController : BaseStateController {
    /// <summary>
    /// True while stepping to and showing a newly unlocked world; it blocks the prev and next
    /// button events.
    /// </summary>
    private bool _showingUnlock;

    //General Menu Behaviour in MainState
    private GameObject _startButton;
    private GameObject _shopButton;
    private GameObject _settingButtons;
    private GameObject _worldScoreBoardContainer;

    /// <summary>
    /// The first time widgets appear after Enable they use "ShowDelayed"; after that, "Show".
    /// </summary>
    private bool _initialAnimationShown = false;

    /// <summary>
    /// True when every world is completed but TUTORIAL_GAME_COMPLETED is still false; it blocks the
    /// rating prompt and sends a finished world change to INTRO.
    /// </summary>
    private bool _isFinalTutorialPending {
        get {
            return (Singleton<WizardLevelManager>.Instance.allWorldsCompleted &&
                !Singleton<VarManager>.Instance.GetVar<bool>("TUTORIAL_GAME_COMPLETED"));
        }
    }

    ///<summary>
    ///Previous index used to animate when a world is changed.
    ///</summary>
    private float _oldWorldIndex = -1f;

    /// <summary>
    /// Caching Important stuffs
    /// </summary>
    protected override void _Init() {
        base._Init();

        // Widgets are cached once here rather than on each Enable; the index start lets the first
        // tween run from the world shown at load.
        _startButton = Singleton<WorldSelectManager>.Instance.startButton;
        _shopButton = Singleton<WorldSelectManager>.Instance.shopButton;
        _settingButtons = Singleton<WorldSelectManager>.Instance.settingButtons;
        _worldScoreBoardContainer = Singleton<WorldSelectManager>.Instance.worldScoreBoardContainer.gameObject;

        _oldWorldIndex = Singleton<WorldManager>.Instance.currentWorldIndex;
    }

    public override void Enable(string prevStateName, object data = null) {

        Singleton<AudioManager>.Instance.PlayMusic("MUSIC_MENU");

        Singleton<ScoreManager>.Instance.UpdateBonus();

        _showingUnlock = false;

        // Sets _showingUnlock when a newly unlocked world exists, and selects it before the
        // listeners are added.
        if (!_ShowWorldUnlock()) {
        }

        _initialAnimationShown = false;

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_WORLD, _HandleStartWorld);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.NEXT_WORLD, _HandleNextWorld);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.PREV_WORLD, _HandlePrevWorld);
        // Swipes are handled through FingerGestures, alongside the event-manager listeners.
        FingerGestures.OnGestureEvent += _HandleGesture;
        Singleton<EventManager>.Instance.AddEventListener("SelectedWorld", _HandleWorldChange);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.WORLD_UNLOCK_SHOWN, _HandleWorldUnlockShown);

        // Called with null to sync the widgets and index tween to the current world at once.
        _HandleWorldChange(null);

        Singleton<TutorialsManager>.Instance.UpdateCurrentTutorial(true);
    }

    public override void Disable(string prevStateName) {
        // The gesture handler is removed first; event listener removal is skipped when no
        // EventManager exists.
        FingerGestures.OnGestureEvent -= _HandleGesture;

        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_WORLD, _HandleStartWorld);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.NEXT_WORLD, _HandleNextWorld);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.PREV_WORLD, _HandlePrevWorld);
            Singleton<EventManager>.Instance.RemoveEventListener("SelectedWorld", _HandleWorldChange);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.WORLD_UNLOCK_SHOWN, _HandleWorldUnlockShown);
        }
    }

    /// <summary>
    /// Does nothing at the first world; otherwise sends SWOOSH and selects the previous one.
    /// </summary>
    private void _PreviousWorld() {
        if (Singleton<WorldManager>.Instance.hasPreviousWorld) {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SWOOSH));
            Singleton<WorldManager>.Instance.SelectPrevWorld();
        }
    }

    private void _NextWorld() {
        if (Singleton<WorldManager>.Instance.hasNextWorld) {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SWOOSH));
            Singleton<WorldManager>.Instance.SelectNextWorld();
        }
    }

    /// <summary>
    /// Steps one world at a time, e.g. from 1 to 4 the diff is 3 and _NextWorld runs three times
    /// with three SWOOSH events. The counter moves even if a step selects nothing, so the loop ends
    /// after that many steps.
    /// </summary>
    private bool _ShowWorldUnlock() {
        int unlockedWorldIndex = Singleton<WorldManager>.Instance.newlyUnlockedWorldIndex;
        if (unlockedWorldIndex > -1) {
            _showingUnlock = true;
            int curWorldIndex = Singleton<WorldManager>.Instance.currentWorldIndex;
            int diff = unlockedWorldIndex - curWorldIndex;
            while (curWorldIndex != unlockedWorldIndex) {

                if (diff > 0) {
                    _NextWorld();
                    curWorldIndex++;
                }
                else {
                    _PreviousWorld();
                    curWorldIndex--;
                }
            }

            return true;
        }
        return false;
    }

    private bool _CheckForRateUs() {
        //We are not supposed to ask at this time
        if (_isFinalTutorialPending) return false;

        //suppose we're looking for world 2
        int world2Level = Singleton<VarManager>.Instance.GetVar<int>("WORLD_2");
        // The prompt is asked only once the WORLD_2 var is 1 or more; the result comes from
        // RatingsManager.CheckForRating.
        bool canAsk = (world2Level >= 1);
        if (canAsk) {
            Debug.Log("Asking For Rating");
            //do the trigger!
            string title = Singleton<LanguageManager>.Instance.GetById("RATE_POPUP_TITLE");
            string text = Singleton<LanguageManager>.Instance.GetById("RATE_POPUP_TEXT");
            return Singleton<RatingsManager>.Instance.CheckForRating(title, text);

        }
        //nothing happened
        return false;
    }

    /// <summary>
    /// Shows an ad only when the wa_iap_remove_ads var exists and is false.
    /// </summary>
    private void _ShowAd() {
        bool showAd = false;

        showAd = Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads") && !Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads");
        if (showAd)
            Singleton<AdManager>.Instance.ShowAd();
    }

    private void _HandleWorldChange(BaseEvent evt) {
        World currentWorld = Singleton<WorldManager>.Instance.currentWorld;

        // Unlocked and already revealed: all four widgets appear.
        if (currentWorld.unlocked && currentWorld.unlockShown) {
            if (!_initialAnimationShown) {
                StateChangeMovement.MoveExternal(_startButton, "ShowDelayed", false);
                StateChangeMovement.MoveExternal(_shopButton, "ShowDelayed", false);
                StateChangeMovement.MoveExternal(_settingButtons, "ShowDelayed", false);
                StateChangeMovement.MoveExternal(_worldScoreBoardContainer, "ShowDelayed", false);

                _initialAnimationShown = true;
            } else {
                StateChangeMovement.MoveExternal(_startButton, "Show", false);
                StateChangeMovement.MoveExternal(_shopButton, "Show", false);
                StateChangeMovement.MoveExternal(_settingButtons, "Show", false);
                StateChangeMovement.MoveExternal(_worldScoreBoardContainer, "Show", false);
            }
        }
        else {
            // Otherwise the start button hides. Unlocked but unrevealed hides the rest for the
            // unlock animation; a locked world first seen after Enable still shows the rest;
            // otherwise they stay as they are.
            StateChangeMovement.MoveExternal(_startButton, "Hide", false);

            if (currentWorld.unlocked && !currentWorld.unlockShown) {
                StateChangeMovement.MoveExternal(_shopButton, "Hide", false);
                StateChangeMovement.MoveExternal(_settingButtons, "Hide", false);
                StateChangeMovement.MoveExternal(_worldScoreBoardContainer, "Hide", false);
            } else if (!_initialAnimationShown) {
                StateChangeMovement.MoveExternal(_shopButton, "ShowDelayed", false);
                StateChangeMovement.MoveExternal(_settingButtons, "ShowDelayed", false);
                StateChangeMovement.MoveExternal(_worldScoreBoardContainer, "ShowDelayed", false);

                _initialAnimationShown = true;
            }
        }

        float newWorldIndex = (float)Singleton<WorldManager>.Instance.currentWorldIndex;
        // Stopping the running tween lets a fresh one start from _oldWorldIndex, which each update
        // keeps current, so an interrupted move continues smoothly, e.g. from 1.4 to 3.
        iTween.Stop(gameObject);
        Hashtable args = new Hashtable();
        args.Add("from", _oldWorldIndex);
        args.Add("to", newWorldIndex);
        args.Add("time", 0.5f);
        args.Add("onupdate", "_HandleIndexUpdate");
        args.Add("onupdatetarget", gameObject);
        args.Add("oncomplete", "_HandleIndexUpdateComplete");
        args.Add("oncompletetarget", gameObject);
        args.Add("easetype", iTween.EaseType.easeInOutCubic);
        iTween.ValueTo(gameObject, args);
    }

    private void _HandleWorldUnlockShown(BaseEvent evt) {
        // Ends the unlock block and re-runs the world change so the widgets appear.
        _showingUnlock = false;
        _HandleWorldChange(null); //We're now calling _HandleWorldChange instead of MoveIconIn for every state,
        //in order to minimize code complexity.

        if (Singleton<WorldManager>.Instance.currentWorld.id == "WORLD_6" && !Singleton<VarManager>.Instance.GetVar<bool>("TUTORIAL_ENDLESS")) {
            Singleton<StateManager>.Instance.state = "INTRO";
        }
    }

    /// <summary>
    /// Called each tween frame with the interpolated index; storing it keeps the next tween's start
    /// point current.
    /// </summary>
    private void _HandleIndexUpdate(float index) {
        _oldWorldIndex = index;
        Singleton<WorldSelectManager>.Instance.worldIndex = index;
    }

    private void _HandleIndexUpdateComplete() {
        World world = Singleton<WorldManager>.Instance.currentWorld;
        // An unrevealed world plays its unlock animation; otherwise a pending final tutorial sends
        // the menu to INTRO. WORLD_CHANGE_COMPLETE is sent in every case.
        if (world.unlocked && !world.unlockShown) {
            Singleton<WorldSelectManager>.Instance.floor.currentWorldRenderer.PlayUnlockAnimation();
        } else {
            if (_isFinalTutorialPending) {
                Singleton<StateManager>.Instance.state = "INTRO";
            }
        }
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.WORLD_CHANGE_COMPLETE));
    }

    private void _HandleStartWorld(BaseEvent evt) {
        //If popup opened return
        if (Singleton<PopupManager>.Instance.openPopupCount > 0) return;
        // Starting needs no open popup and a world that is unlocked and revealed.
        if (!Singleton<WorldManager>.Instance.currentWorld.unlocked) return;
        if (!Singleton<WorldManager>.Instance.currentWorld.unlockShown) return;
        Singleton<StateManager>.Instance.state = "INTRO";
    }

    private void _HandlePrevWorld(BaseEvent evt) {
        // Ignored while an unlock is showing.
        if (!_showingUnlock) _PreviousWorld();
    }

    private void _HandleNextWorld(BaseEvent evt) {
        if (!_showingUnlock) _NextWorld();
    }

    private void _HandleGesture(Gesture gesture) {
        // Swipes are handled only in infinite mode.
        if (Singleton<GameManager>.Instance.gameType != GameType.INFINITE)
            return;

        // get the swipe details if required
        if (gesture is SwipeGesture) {
            SwipeGesture swipe = (SwipeGesture)gesture;

            // Rightward swipes go back a world, leftward ones forward; other directions are
            // ignored.
            switch (swipe.Direction) {
                case FingerGestures.SwipeDirection.Right:
                case FingerGestures.SwipeDirection.UpperRightDiagonal:
                case FingerGestures.SwipeDirection.LowerRightDiagonal:
                    _PreviousWorld();
                    break;
                case FingerGestures.SwipeDirection.Left:
                case FingerGestures.SwipeDirection.UpperLeftDiagonal:
                case FingerGestures.SwipeDirection.LowerLeftDiagonal:
                    _NextWorld();
                    break;
            }
        }
    }
}
