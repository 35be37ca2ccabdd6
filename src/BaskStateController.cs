/*
 * Runs the end-of-round screen: on Enable it builds the result message, logs the coin reward, and
 * then either shows the task outcome at once or, after 0.75 s, counts the score up, starts the
 * character waving and checks for a new best. Repeating work is scheduled with Invoke, and tweens
 * are driven by iTween, which calls methods here by name, so renaming a callback breaks it
 * silently. A NEXT event closes the curtain and picks the next state. A SHARE_REQUEST takes or
 * reuses a screenshot, flashes, and opens the share popup. While sharing, NEXT is ignored. Disable
 * tears all of this down.
 */
using UnityEngine;
using System.Collections;

public class BaskStateController : BaseStateController {

    /// <summary>
    /// The message is placed at -X_OFFSET on x, and its "Content" child is later moved by
    /// +X_OFFSET.
    /// </summary>
    private const int X_OFFSET = 850;
    private GameObject _msg;
    private UILabel _scoreLabel;
    /// <summary>
    /// True from a share request until the share popup closes; while set, NEXT and further share
    /// requests are ignored.
    /// </summary>
    private bool _sharing;
    /// <summary>
    /// Set once the first screenshot is saved, so later share requests reuse the stored file
    /// instead of capturing again.
    /// </summary>
    private bool _screenshotAvailable;

    /// <summary>
    /// Found by type on each Enable and may be null; every use is guarded by Unity's object-to-bool
    /// check.
    /// </summary>
    private FloatingCharacterPositioner _characterPositioner;
    // camera flash GO
    private GameObject _cameraFlash;

    //Controller flow
    public override void Enable(string prevStateName, object data = null) {

        // Both end events are sent before any listener is added, so this controller never hears
        // its own dispatches.
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.END_GAME));
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.NORMAL_GAME_ENDED));

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.NEXT, _HandleNext);
        Singleton<EventManager>.Instance.AddEventListener(MenuEvent.SHARE_REQUEST, _HandleShareRequest);

        //call to the camera to perform the game over behaviour
        _zoomCamera.gameOver();

        // Searches the whole scene, so it costs a scan once per Enable.
        _characterPositioner = GameObject.FindObjectOfType(typeof(FloatingCharacterPositioner)) as FloatingCharacterPositioner;

        // The message is instantiated fresh on each Enable and destroyed in Disable, so labels
        // never keep text from an earlier round.
        _msg = Singleton<ResourceManager>.Instance.InstantiateByName("BASK_MESSAGE");
        _msg.transform.parent = GameObject.Find("Top").transform;
        _msg.transform.localPosition = new Vector3(-X_OFFSET, 0, 0);
        _msg.transform.localScale = new Vector3(1, 1, 1);

        WBTools.AddFontChanger(_msg);

        // The label gets the localized text, coins and max height on two lines, e.g. 120 coins and
        // 35.5 give the localized text, then " 120", a newline and "35.5m!".
        GameObject textContainer = WBTools.FindChildByName(_msg, "Content/CoinsEarnedLabel");
        textContainer.GetComponent<UILabel>().text = LanguageManager.Gets("YOUVE_EARNED_BASK") + " " +
        Singleton<VarManager>.Instance.GetVar<int>("CoinsEarned") + "\n" +
        Singleton<VarManager>.Instance.GetVar<float>("Score_MaxInGame") + "m!";
        // ResizeFreely lets the label grow to fit both lines instead of clipping them; the y shift
        // below is in world units.
        textContainer.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
        textContainer.transform.position = new Vector3(textContainer.transform.position.x,
        textContainer.transform.position.y - 0.05f, // Temporary solution, better to investigate fronts
        textContainer.transform.position.z);

        // White 2-pixel outline over a flat black gradient; the text itself is written by the
        // score tween callback.
        _scoreLabel = WBTools.FindChildByName(_msg, "Content/ScoreContainer/ScoreLabel")
            .GetComponent<UILabel>();
        _scoreLabel.effectStyle = UILabel.Effect.Outline;
        _scoreLabel.effectDistance = new Vector2(2, 2);
        _scoreLabel.effectColor = new Color(1, 1, 1);
        _scoreLabel.gradientTop = new Color(0, 0, 0);
        _scoreLabel.gradientBottom = new Color(0, 0, 0);

        //Sharing State (Can do other stuffs independently)
        _sharing = false;
        _screenshotAvailable = false;

        //Save Gold Change
        Singleton<LogUtil>.Instance.SaveGoldChangeInfo("LevelReward",
                                                       Singleton<VarManager>.Instance.GetVar<int>("CoinsEarned") ,
                                                       Singleton<VarManager>.Instance.GetVar<int>("Coins")
                                                       );
        // The reward is recorded as "LevelReward" with CoinsEarned and the Coins var, read once
        // per Enable.
        Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();

        // Task Mode, no progress bar
        if (Singleton<GameManager>.Instance.gameType == GameType.TASK) {
            // CompleteTask's result picks between two fixed messages; in task mode there is no
            // score count, no waving and no best-score check.
            string taskCompleteMsg = string.Empty;
            if (Singleton<TaskManager>.Instance.CompleteTask()) {
                taskCompleteMsg = "挑战成功";
            }
            else {
                taskCompleteMsg = "挑战失败";
            }

            UILabel taskMsgLabel = WBTools.FindChildByName(_msg, "Content/TaskMsgLabel").GetComponent<UILabel>();
            if (!taskMsgLabel.gameObject.activeSelf) {
                taskMsgLabel.gameObject.SetActive(true);
            }

            // The score container is hidden and the task label forced active, then Content slides
            // in at once with no delay.
            WBTools.FindChildByName(_msg, "Content/ScoreContainer").SetActive(false);
            taskMsgLabel.text = taskCompleteMsg;
            _MoveUIElement(WBTools.FindChildByName(_msg, "Content"), X_OFFSET, 0);
        }
        else {
            // Normal rounds wait 0.75 s before the message slides in and the count starts.
            Invoke("_StartEndSequence", 0.75f);
        }
    }

    /// <summary>
    /// Slides the content in, then counts the score up and starts waving. The count runs from 0 to
    /// NEW_SCORE_IN_GAME over 1 s after a 0.3 s delay, so it ends 1.3 s after this call.
    /// </summary>
    private void _StartEndSequence() {
        _MoveUIElement(WBTools.FindChildByName(_msg, "Content"), X_OFFSET, 0);
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.SHOW_DRIFTING_MESSAGE));

        Hashtable args = new Hashtable();
        args.Add("from", 0);
        args.Add("to", Singleton<VarManager>.Instance.GetVar<int>("NEW_SCORE_IN_GAME"));
        args.Add("time", 1);
        args.Add("delay", 0.3f);
        args.Add("onstarttarget", gameObject);
        args.Add("onstart", "_ScoreTweenStartCallBack");
        args.Add("onupdatetarget", gameObject);
        args.Add("onupdate", "_ScoreTweenUpdateCallBack");
        args.Add("oncompletetarget", gameObject);
        args.Add("oncomplete", "_ScoreTweenCompleteCallBack");

        iTween.ValueTo(gameObject, args);

        // Starts the self-rescheduling wave loop.
        _CharacterWave();

        //check if we have a new best score
        if (Singleton<ScoreManager>.Instance.UpdateMaxScore()) {
            // UpdateMaxScore both saves and reports a new best; the badge at 1.6 s appears about
            // 0.3 s after the 1.3 s count ends.
            Invoke("_ShowNewScore", 1.6f);
        }
    }

    /// <summary>
    /// Enables the new-best badge at 8x scale and shrinks it to 0.5x in 0.25 s with easeInCirc in
    /// local space; the scale is set first so the sprite never shows at its prefab size.
    /// </summary>
    private void _ShowNewScore() {
        UISprite newScore = WBTools.FindChildByName(_msg, "Content/NewScoreTexture").GetComponent<UISprite>();
        newScore.enabled = true;
        newScore.transform.localScale = new Vector3(8f, 8f, 1f);

        Hashtable args = new Hashtable();
        args.Add("time", 0.25f);
        args.Add("islocal", true);
        args.Add("ignoretimescale", false);
        args.Add("easetype", iTween.EaseType.easeInCirc);
        args.Add("scale", new Vector3(0.5f, 0.5f, 1f));
        args.Add("oncompletetarget", gameObject);
        args.Add("oncomplete", "_OnCompleteMetalAnim");
        iTween.ScaleTo(newScore.gameObject, args);
    }

    /// <summary>
    /// Runs when the badge shrink ends: STOP_SCORE_LOOP is sent here, and stars and sun appear as
    /// the badge lands.
    /// </summary>
    private void _OnCompleteMetalAnim() {
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.STOP_SCORE_LOOP));
        WBTools.FindChildByName(_msg, "Content/NewScoreTexture/StarParticle").GetComponent<ParticleSystem>().Play();
        WBTools.FindChildByName(_msg, "Content/NewScoreTexture/Sun").GetComponent<UISprite>().enabled = true;
    }

    /// <summary>
    /// Waves if a character exists, then calls itself again after Random.Range(6, 9), whose int
    /// form gives 6, 7 or 8 seconds. Only CancelInvoke ends the loop.
    /// </summary>
    private void _CharacterWave() {
        if (_characterPositioner) {
            CharacterAnimator animator = _characterPositioner.gameObject.GetComponent<CharacterAnimator>();
            animator.Wave();
        }
        Invoke("_CharacterWave", Random.Range(6, 9));
    }

    private void _ScoreTweenStartCallBack() {
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.START_SCORE_LOOP));
    }

    /// <summary>
    /// iTween passes the interpolated float; rounding shows whole numbers, e.g. 41.6 shows "42".
    /// </summary>
    private void _ScoreTweenUpdateCallBack(float newValue) {
        _scoreLabel.text = Mathf.RoundToInt(newValue).ToString();
    }

    /// <summary>
    /// When the count finishes, stars play and the menu music starts.
    /// </summary>
    private void _ScoreTweenCompleteCallBack() {
        WBTools.FindChildByName(_msg, "Content/StarParticle").GetComponent<ParticleSystem>().Play();
        Singleton<AudioManager>.Instance.PlayMusic("MUSIC_MENU");
    }

    /// <summary>
    /// Undoes Enable and any share in progress: listeners off, objects destroyed, screenshot
    /// cleared, timers and tweens stopped.
    /// </summary>
    public override void Disable(string prevStateName) {

        // Listener removal is skipped when no EventManager exists; the popup and curtain listeners
        // are removed too, since a share or a curtain close may still be pending.
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.NEXT, _HandleNext);
            Singleton<EventManager>.Instance.RemoveEventListener(MenuEvent.SHARE_REQUEST, _HandleShareRequest);
            Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _HandlePopupClosed);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        }

        if (_characterPositioner) {
            _characterPositioner = null;
        }

        if (_msg != null) {
            Destroy(_msg);
            _msg = null;
        }

        if (_cameraFlash != null) {
            Destroy(_cameraFlash);
            _cameraFlash = null;
        }

        if (Singleton<ScreenshotManager>.exists)
            Singleton<ScreenshotManager>.Instance.CleanUpScreenshot();

        // Stops all pending Invokes, including the repeating wave and any delayed share popup, and
        // the score count, so none run after leaving.
        CancelInvoke();
        iTween.Stop(gameObject);
    }

    //Handler
    private void _HandleNext(BaseEvent evt) {
        // Ignored while sharing, so the screen cannot close under the share popup.
        if (_sharing)
            return;

        // The curtain listener is added before CLOSE_CURTAIN is sent, so the closing is heard
        // whether it is reported at once or later.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CLOSE_CURTAIN));
        NELogger.TagLog("BaskState _HandleNext", "Listen Curtain Closed");
    }

    private void _HandleCurtainClosed(BaseEvent evt) {
        // Removes itself first so one NEXT leads to exactly one reset and one state change.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        _Reset();
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESET_GAME));

        // Normal rounds go to MISSION_UPDATE when missions are waiting, or else to MAIN.
        if(Singleton<GameManager>.Instance.gameType != GameType.TASK){
          if(Singleton<MissionManager>.Instance.hasMissionsToFinish)
            Singleton<StateManager>.Instance.state = "MISSION_UPDATE";
          else{
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BACK_MAIN));
            Singleton<StateManager>.Instance.state = "MAIN";
            }
        }
        else {
            // Task rounds always return to MAIN, and gameType is set back to MAIN so the next
            // round is a normal one.
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BACK_MAIN));
            Singleton<StateManager>.Instance.state = "MAIN";
            Singleton<GameManager>.Instance.gameType = GameType.MAIN;
        }
    }

    private void _TakeScreenshot(System.Action<string> screenshotSavedHandler) {
        // The character waves just before capture, and the handler is subscribed before
        // TakeScreenshot so the saved notification is not missed.
        if (_characterPositioner) {
            CharacterAnimator animator = _characterPositioner.gameObject.GetComponent<CharacterAnimator>();
            animator.Wave();
        }

        Singleton<ScreenshotManager>.Instance.screenshotSaved += screenshotSavedHandler;
        Singleton<ScreenshotManager>.Instance.TakeScreenshot(string.Empty);
    }

    private void _HandleScreenshotTaken(string filePath) {
        // Unsubscribes itself so later screenshots don't open another popup. When called directly
        // for a reused screenshot, the removal finds nothing and does nothing.
        Singleton<ScreenshotManager>.Instance.screenshotSaved -= _HandleScreenshotTaken;
        _screenshotAvailable = true;
        _ShowFlash();
        // The popup opens 0.8 s after the flash starts.
        Invoke("_OpenSharePopup", 0.8f);
    }

    private void _HandleShareRequest(BaseEvent evt) {
        //Only When Not Sharing State And is in BaskState
        if (Singleton<StateManager>.Instance.state != "BASK")
            return;
        // Sets _sharing before anything else, so a second request during capture is dropped.
        if (!_sharing) {
            _sharing = true;
            // A saved screenshot is reused through the same handler, so flash and popup timing
            // match a fresh capture.
            if (_screenshotAvailable) {
                //Already Taken Screenshot
                _HandleScreenshotTaken(Singleton<ScreenshotManager>.Instance.screenshotFilePath);
            }
            else {
                // Otherwise the flow continues when ScreenshotManager raises screenshotSaved.
                _TakeScreenshot(_HandleScreenshotTaken);
            }
        }
    }

    /// <summary>
    /// Listens for the popup closing before opening it, and stops the wave loop while the popup is
    /// up.
    /// </summary>
    private void _OpenSharePopup() {
        Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, _HandlePopupClosed);
        Singleton<PopupManager>.Instance.openPopup("Share", false);
        CancelInvoke("_CharacterWave");
    }

    /// <summary>
    /// The flash is parented under the scene object named "Center", and its reference is kept so
    /// Disable can destroy it.
    /// </summary>
    private void _ShowFlash() {
        GameObject center = GameObject.Find("Center");
        _cameraFlash = Singleton<ResourceManager>.Instance.InstantiateByName("CAMERA_FLASH", default(Vector3), center);
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.PHOTO_FLASH));
    }

    private void _HandlePopupClosed(BaseEvent evt) {
        // Clears the sharing flag and removes this listener, so it handles only the share popup it
        // was added for.
        _sharing = false;
        Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _HandlePopupClosed);

        // Waving resumes after 3 to 6 s, but only when no popup is left open.
        if (Singleton<PopupManager>.Instance.openPopupCount == 0) {
            Invoke("_CharacterWave", Random.Range(3, 7));
        }
    }

    private void _HandleShowGameCenter(BaseEvent evt) {
    }
}
