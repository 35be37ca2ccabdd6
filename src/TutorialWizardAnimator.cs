/*
 * Drives the tutorial wizard's sprite animations and its swoosh effect. Start attaches a
 * CharacterAnimationController, finds the Swoosh child and starts idle. Each public method plays a
 * named clip, and clips played with returnToIdle subscribe _HandleAnimationCompleted so the
 * controller falls back to idle when they finish. A frame event in the outfit's clip starts the
 * swoosh, which hides itself when its own clip ends. Opening the tutorial panel makes the wizard
 * talk.
 */
using UnityEngine;

public class TutorialWizardAnimator : MonoBehaviour {
    private CharacterAnimationController _animationController;
    private GameObject _swooshEffectObject;

    private void Start () {
        _animationController = gameObject.AddComponent<CharacterAnimationController>();
        _swooshEffectObject = WBTools.FindChildByName(gameObject, "Swoosh");

        // Removed again in OnDestroy, which first checks that the manager still exists because it
        // may already be gone during teardown.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.TUTORIAL_PANEL_OPEN, _HandleTutorialPanelOpen);

        _PlayCharacterAnimation("idle", true);
    }

    private void OnDestroy() {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.TUTORIAL_PANEL_OPEN, _HandleTutorialPanelOpen);
        }
        if (_animationController != null)
        {
            _animationController.AnimationCompleted -= _HandleAnimationCompleted;
        }
    }

    private void _HandleTutorialPanelOpen(BaseEvent evt) {
        Talk();
    }

    public void Wave() {
        _PlayCharacterAnimation("waving", true);
    }

    public void Action() {
        _PlayCharacterAnimation("action", true);
    }
    public void Pose() {
        _PlayCharacterAnimation("pose", true);
    }

    public void Talk() {
        _PlayCharacterAnimation("talking", true);
    }

    public void Cast() {
        // Cast does not auto-return; instead _CastDone forces idle 0.6 s later, whether or not the
        // action clip has finished. Invoke looks the method up by name, so renaming _CastDone
        // breaks this without a compile error.
        _PlayCharacterAnimation("action", false);
        Invoke("_CastDone", 0.6f);
    }

    public void Idle() {
        _PlayCharacterAnimation("idle", false);
    }

    private void _CastDone() {
        _HandleAnimationCompleted();
    }

    /// <summary>
    /// With returnToIdle the completion handler sends the controller back to idle when the clip
    /// ends; without it any pending return is cancelled.
    /// </summary>
    private void _PlayCharacterAnimation(string animationName, bool returnToIdle = true) {
        tk2dSpriteAnimator outfitSpriteAnimator = _animationController.outfitObject.GetComponent<tk2dSpriteAnimator>();
        // Assigned rather than added, so each play replaces the earlier frame-event callback and
        // re-arms it after HandleAnimationEvent cleared it.
        outfitSpriteAnimator.AnimationEventTriggered = HandleAnimationEvent;

        if(returnToIdle) {
            _animationController.AnimationCompleted += _HandleAnimationCompleted;
        } else {
            // Removing here drops a subscription left by an earlier returning clip that was
            // interrupted, which would otherwise snap this clip back to idle.
            _animationController.AnimationCompleted -= _HandleAnimationCompleted;
        }

        _animationController.Play(animationName);
    }

    private void _PlayCharacterSwoosh() {
        _swooshEffectObject.SetActive(true);
        tk2dSpriteAnimator swhooshAnimator = _swooshEffectObject.GetComponent<tk2dSpriteAnimator>();
        swhooshAnimator.AnimationCompleted = _HandleSwooshAnimationCompleted;
        swhooshAnimator.Play();
    }

    private void _HandleAnimationCompleted() {
        // Unsubscribes first, so the idle played next does not call this handler again when it
        // completes.
        _animationController.AnimationCompleted -= _HandleAnimationCompleted;
        _animationController.Play("idle");
    }

    private void HandleAnimationEvent(tk2dSpriteAnimator spriteAnimator, tk2dSpriteAnimationClip clip, int frameNo) {
        // Clearing the callback means only the first frame event of a clip plays the swoosh; the
        // next _PlayCharacterAnimation call re-arms it.
        spriteAnimator.AnimationEventTriggered = null;
        _PlayCharacterSwoosh();
    }

    private void _HandleSwooshAnimationCompleted(tk2dSpriteAnimator spriteAnimator, tk2dSpriteAnimationClip spriteAnimationClip) {
        // Detaches the one-shot callback and hides the effect; _PlayCharacterSwoosh reactivates it
        // and reassigns the callback on every play.
        spriteAnimator.AnimationCompleted = null;
        _swooshEffectObject.SetActive(false);
    }
}
