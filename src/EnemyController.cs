/*
 * Moves and animates one enemy sprite through a scripted sequence and announces each phase through
 * its C# events and EnemyEvent dispatches. _Init parks the enemy at local x -15, and
 * StartFeedForward tweens it to x -5.8 and starts a hover. StartCast plays a CastBang effect; when
 * that finishes, the cast clip starts, its animation event draws lightning from the current brick,
 * and its end restores idle. StartLaughing and Zapped both lead to _MoveOut, which returns the
 * enemy to x -15. The shared _movingOut flag stops a pending bang from starting the spell.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour
{
    public delegate void EnemyEventHandler();

    public event EnemyEventHandler OnFeedForwardDone;
    public event EnemyEventHandler OnCastDone;
    public event EnemyEventHandler OnMoveOutDone;
    public event EnemyEventHandler OnCastExecuteStart;
    public event EnemyEventHandler OnTransformForIntroDone;
    public event EnemyEventHandler OnTransformAfterIntroDone;

    /// <summary>
    /// The intro pose is the current pose with 1.3 times the scale, 2.5 units higher and 3 degrees
    /// more z rotation, reached over 0.5 s each way.
    /// </summary>
    private const float _INTRO_TRANSFORM_TIME = 0.5f;
    private const float _ENLARGED_SCALING_FACTOR = 1.3f;
    private const float _INTRO_OFFSET_Y = 2.5f;
    private const float _INTRO_ROTATION_OFFSET_Z = 3f;

    private GameObject _castEffectObject;
    private GameObject _swooshEffectObject;
    protected GameObject _lightningObject;
    protected GameObject _subLightningObject;

    protected Vector3 _preIntroScale;
    protected Vector3 _introScale;
    protected Vector3 _preIntroPosition;
    protected Vector3 _introPosition;
    protected Vector3 _preIntroRotation;
    protected Vector3 _introRotation;

    private bool _initialized;
    private bool _movingOut;
    /// <summary>
    /// _startX is the off-stage x and _castX the x where the enemy stops to cast. time is the
    /// duration of both the move-in and move-out tweens.
    /// </summary>
    private float _startX = -15f;
    private float _castX = -5.8f;
    private float time = 0.7f;

    /// <summary>
    /// Clip names played on the tk2dSpriteAnimator. Subclasses replace the first four in _Init,
    /// while the electrocuted and scorched clips stay shared.
    /// </summary>
    protected string _idleAnimationId = "EnemyWindIdle";
    protected string _castAnimationId = "EnemyWindCast";
    protected string _talkingAnimationId = "EnemyWindTalking";
    protected string _laughingAnimationId = "EnemyWindLaughing";
    protected string _electrocutedAnimationId = "EnemyElectrocuted";
    protected string _scorchedAnimationId = "EnemyScorchedBlink";


    #region Properties

    public bool initialized { get { return _initialized; } }

    #endregion

    #region MONO BEHAVIOUR METHODS

    private void Start()
    {
        _Init();
    }

    protected virtual void _Init()
    {
        _castEffectObject = WBTools.FindChildByName(gameObject, "CastEffect");
        // The cast effect child is used without a null check here and in SetNormalState, so it
        // must exist. The swoosh effect is optional.
        _castEffectObject.SetActive(false);

        _swooshEffectObject = WBTools.FindChildByName(gameObject, "SwooshEffect");
        if (_swooshEffectObject != null)
        {
            _swooshEffectObject.SetActive(false);
        }

        transform.localPosition = new Vector3(_startX, 0, 0);
        // A negative x scale mirrors the sprite. _MoveRight sets the same value, and _MoveOut
        // flips it back to 1.
        transform.localScale = new Vector3(-1, 1, 1);

        iTween.Init(gameObject);

        // initialized turns true only after this setup, so callers can check it before starting a
        // sequence.
        _initialized = true;
    }

    /// <summary>
    /// Removes any lightning still present when the enemy goes away. Zapped also calls this
    /// directly.
    /// </summary>
    private void OnDestroy()
    {
        if (_lightningObject != null)
        {
            Destroy(_lightningObject);
        }

        if (_subLightningObject != null)
        {
            Destroy(_subLightningObject);
        }
    }

    #endregion

    #region PUBLIC METHODS

    /// <summary>
    /// Halts every tween on the enemy and detaches its own animator callbacks, so a running cast
    /// clip can't fire its event or completion. It also cancels pending Invokes such as _MoveOut.
    /// The CastBang effect has its own animator, so its completion still arrives, and _movingOut
    /// covers that case.
    /// </summary>
    public void Stop()
    {
        iTween.Stop(gameObject);

        tk2dSpriteAnimator spriteAnimator = GetComponent<tk2dSpriteAnimator>();
        spriteAnimator.AnimationCompleted = null;
        spriteAnimator.AnimationEventTriggered = null;

        CancelInvoke();
    }

    public void StartFeedForward()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.FEED_FORWARD_START));
        _FeedForward();
    }

    public void AddIdleHover()
    {
        // Ping-pongs from the current local y to 0.5 above it, 0.8 s per leg. For y 0 the enemy
        // bobs between 0 and 0.5 until a later iTween.Stop.
        Hashtable idleHoverTweenParams = new Hashtable();
        idleHoverTweenParams.Add("y", transform.localPosition.y + 0.5f);
        idleHoverTweenParams.Add("time", 0.8f);
        idleHoverTweenParams.Add("islocal", true);
        idleHoverTweenParams.Add("looptype", iTween.LoopType.pingPong);
        idleHoverTweenParams.Add("easetype", iTween.EaseType.easeInOutSine);

        iTween.MoveTo(gameObject, idleHoverTweenParams);
    }

    public void StartCast()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.CAST_START));
        _PlayCastBangAnime();
    }

    public virtual void StartLaughing()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.LAUGH_START));
        tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
        animator.Play(_laughingAnimationId);

        // The laugh clip plays for 1 s before the enemy starts to leave.
        Invoke("_MoveOut", 1.0f);
    }

    #endregion

    #region PROTECTED METHODS

    /// <summary>
    /// A virtual hook for how the enemy enters. The base version only slides right.
    /// </summary>
    protected virtual void _FeedForward()
    {
        _MoveRight();
    }

    /// <summary>
    /// iTween reaches this method by name through the oncomplete message, so renaming it breaks the
    /// move-in chain.
    /// </summary>
    protected void _FeedForwardDone()
    {
        AddIdleHover();
        Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.FEED_FORWARD_STOP));

        if (OnFeedForwardDone != null)
        {
            OnFeedForwardDone();
        }
    }

    protected void _CastDone()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.CAST_STOP));

        if (OnCastDone != null)
        {
            OnCastDone();
        }
    }

    protected void _MoveOutDone()
    {
        if (OnMoveOutDone != null)
        {
            OnMoveOutDone();
        }
    }

    protected virtual void _CreateLightning()
    {
        // With no current brick no lightning is drawn, but the cast effect and the rest of the
        // cast still run.
        if (Singleton<BrickManager>.Instance.currentBrick == null) return;

        _CreateLightning(Singleton<BrickManager>.Instance.currentBrick.gameObject);
    }
    private void _PlayCastBangAnime()
    {
        GameObject effect = Singleton<ResourceManager>.Instance.InstantiateByName("CastBang", base.gameObject.transform.position, null);
        tk2dSpriteAnimator spriteAnimator = effect.GetComponent<tk2dSpriteAnimator>();
        spriteAnimator.AnimationCompleted = _HandleCastBangCompleted;
        spriteAnimator.Play();
    }

    #endregion

    #region PRIVATE METHODS
    private void _HandleCastBangCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
    {
        // Unhooks the callback before destroying the effect. The spell starts only if the enemy
        // isn't leaving, so a zapped or laughing enemy doesn't cast after the bang ends.
        caller.AnimationCompleted = null;
        Destroy(caller.gameObject);
        if(!_movingOut){
            _CastSpell();
        }
    }
    private void _MoveRight()
    {
        // Resets the mirrored facing in case an earlier _MoveOut flipped it. easeOutBack
        // overshoots -5.8 slightly before settling, over 0.7 s.
        transform.localScale = new Vector3(-1, 1, 1);

        Hashtable _moveTweenParams = new Hashtable();
        _moveTweenParams.Add("x", _castX);
        _moveTweenParams.Add("time", time);
        _moveTweenParams.Add("islocal", true);
        _moveTweenParams.Add("easetype", "easeOutBack");
        _moveTweenParams.Add("oncomplete", "_FeedForwardDone");
        _moveTweenParams.Add("oncompletetarget", gameObject);

        iTween.MoveTo(gameObject, _moveTweenParams);
    }

    private void _CastSpell()
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, which
        // catches a bang that finishes after the enemy is gone.
        if (this == null)
        {
            Debug.LogWarning("Enemy gameObject is null!");
            return;
        }
        tk2dSpriteAnimator spriteAnimator = GetComponent<tk2dSpriteAnimator>();
        // The completion handler ends the cast. The clip's animation event is what fires the
        // lightning and the effect.
        spriteAnimator.AnimationCompleted = _HandleCastAnimationCompleted;
        spriteAnimator.AnimationEventTriggered = HandleAnimationEvent;

        spriteAnimator.Play(_castAnimationId);
    }

    private void _HandleCastAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
    {
        caller.AnimationCompleted = null;

        _RemoveLightning();

        SetNormalState();

        _CastDone();
    }

    private void HandleAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
    {
        // Unhooked on the first call, so only the first event frame in the cast clip triggers
        // lightning.
        animator.AnimationEventTriggered = null;

        if (OnCastExecuteStart != null)
        {
            OnCastExecuteStart();
        }

        _CreateLightning();

        _ShowCastEffect();
    }
    private void _CreateLightning(GameObject targetObj)
    {
        // Clears any earlier pair first, so at most one main and one sub lightning exist at a
        // time. Both spawn at z 6 and run from the target's position to the enemy. With a null
        // target, start keeps whatever the Lightning component already holds.
        _RemoveLightning();

        _lightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0, 0, 6), null);
        Lightning lightning = _lightningObject.GetComponent<Lightning>();
        lightning.isMain = true;

        _subLightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0, 0, 6), null);
        Lightning subLightning = _subLightningObject.GetComponent<Lightning>();
        subLightning.isMain = false;

        if (targetObj != null)
        {
            lightning.start = targetObj.transform.position;
            subLightning.start = targetObj.transform.position;
        }

        lightning.end = gameObject.transform.position;
        subLightning.end = gameObject.transform.position;

        Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.LIGHTNING_START));
    }

    protected void _RemoveLightning()
    {
        if (_lightningObject != null)
        {
            Destroy(_lightningObject);
        }

        if (_subLightningObject != null)
        {
            Destroy(_subLightningObject);
        }
    }

    private void _ShowCastEffect()
    {
        if (_castEffectObject != null)
        {
            _castEffectObject.SetActive(true);
        }

        if (_swooshEffectObject != null)
        {
            _swooshEffectObject.SetActive(true);
            tk2dSpriteAnimator spriteAnimator = _swooshEffectObject.GetComponent<tk2dSpriteAnimator>();
            spriteAnimator.AnimationCompleted = _HandleSwooshAnimationCompleted;
            spriteAnimator.Play();
        }
    }

    private void _HandleSwooshAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
    {
        // The swoosh hides itself once played, while the cast effect stays on until
        // SetNormalState.
        caller.AnimationCompleted = null;
        if (_swooshEffectObject != null)
        {
            _swooshEffectObject.SetActive(false);
        }
    }

    public void ShowTalking()
    {
        tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
        animator.Play(_talkingAnimationId);
    }

    public void TransformForIntro()
    {
        // Stopping first ends the hover, so it can't fight the position blend. The start pose and
        // the enlarged pose are captured, then a value from 0 to 1 drives
        // _HandleIntroTransformUpdate. For scale (-1,1,1) at (-5.8,0,0), the target is scale
        // (-1.3,1.3,1.3) at (-5.8,2.5,0).
        iTween.Stop(gameObject);

        _preIntroScale = transform.localScale;
        _introScale = _preIntroScale * _ENLARGED_SCALING_FACTOR;
        _preIntroPosition = transform.localPosition;
        _introPosition = transform.localPosition;
        _introPosition.y += _INTRO_OFFSET_Y;
        _preIntroRotation = transform.localEulerAngles;
        _introRotation = _preIntroRotation;
        _introRotation.z += _INTRO_ROTATION_OFFSET_Z;

        Hashtable introTransformTweenParams = new Hashtable();
        introTransformTweenParams.Add("time", _INTRO_TRANSFORM_TIME);
        introTransformTweenParams.Add("from", 0);
        introTransformTweenParams.Add("to", 1);
        introTransformTweenParams.Add("ignoretimescale", false);
        introTransformTweenParams.Add("easetype", iTween.EaseType.easeInOutQuad);
        introTransformTweenParams.Add("onupdate", "_HandleIntroTransformUpdate");
        introTransformTweenParams.Add("onupdatetarget", gameObject);
        introTransformTweenParams.Add("oncomplete", "_HandleTransformForIntroCompleted");
        introTransformTweenParams.Add("oncompletetarget", gameObject);

        iTween.ValueTo(gameObject, introTransformTweenParams);
    }

    public void TransformAfterIntro()
    {
        // Plays the same blend back from 1 to 0 using the poses captured by TransformForIntro, so
        // it must follow that call. The hover is added again only once the enemy is back in place.
        iTween.Stop(gameObject);

        Hashtable introTransformTweenParams = new Hashtable();
        introTransformTweenParams.Add("time", _INTRO_TRANSFORM_TIME);
        introTransformTweenParams.Add("from", 1);
        introTransformTweenParams.Add("to", 0);
        introTransformTweenParams.Add("ignoretimescale", false);
        introTransformTweenParams.Add("easetype", iTween.EaseType.easeInOutQuad);
        introTransformTweenParams.Add("onupdate", "_HandleIntroTransformUpdate");
        introTransformTweenParams.Add("onupdatetarget", gameObject);
        introTransformTweenParams.Add("oncomplete", "_HandleTransformAfterIntroCompleted");
        introTransformTweenParams.Add("oncompletetarget", gameObject);

        iTween.ValueTo(gameObject, introTransformTweenParams);
    }

    private void _HandleIntroTransformUpdate(float val)
    {
        // A linear blend of each pose part. At val 0.5, scales of 1 and 1.3 give 1.15.
        transform.localScale = (1 - val) * _preIntroScale + val * _introScale;
        transform.localPosition = (1 - val) * _preIntroPosition + val * _introPosition;
        transform.localEulerAngles = (1 - val) * _preIntroRotation + val * _introRotation;
    }

    private void _HandleTransformForIntroCompleted()
    {
        if (OnTransformForIntroDone != null)
        {
            OnTransformForIntroDone();
        }
    }

    private void _HandleTransformAfterIntroCompleted()
    {
        AddIdleHover();

        if (OnTransformAfterIntroDone != null)
        {
            OnTransformAfterIntroDone();
        }
    }

    /// <summary>
    /// Public, and also reached through Invoke. Stops the hover, marks the enemy as leaving and
    /// turns it to face the other way. After a 0.5 s delay it tweens back to x -15 over 0.7 s, then
    /// raises OnMoveOutDone.
    /// </summary>
    public void _MoveOut()
    {
        iTween.Stop(gameObject);

        _movingOut = true;
        transform.localScale = new Vector3(1, 1, 1);

        float delay = 0.5f;
        Hashtable _moveTweenParams = new Hashtable();
        _moveTweenParams.Add("time", time);
        _moveTweenParams.Add("delay", delay);
        _moveTweenParams.Add("islocal", true);
        _moveTweenParams.Add("x", _startX);
        _moveTweenParams.Add("easetype", iTween.EaseType.easeInBack);
        _moveTweenParams.Add("oncomplete", "_MoveOutDone");
        _moveTweenParams.Add("oncompletetarget", gameObject);

        iTween.MoveTo(gameObject, _moveTweenParams);
    }

    public void SetNormalState()
    {
        // Hides the cast effect shown by _ShowCastEffect and returns to the idle clip.
        _castEffectObject.SetActive(false);

        tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
        animator.Play(_idleAnimationId);
    }

    public void Zapped()
    {
        // A zapped enemy is leaving, so a cast bang still playing must not start the spell.
        _movingOut = true;
        // Stop cancels any pending move-out or cast callbacks. The direct OnDestroy call then
        // removes the lightning while the enemy stays alive.
        Stop();

        OnDestroy();

        if (_castEffectObject != null && _castEffectObject.activeSelf)
        {
            _castEffectObject.SetActive(false);
        }

        Singleton<ScoreManager>.Instance.AddScoreForZappedEnemy();

        Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.ZAPPED));
        Invoke("_PlayScorchedAnimation", 0.5f);
    }

    private void _PlayScorchedAnimation()
    {
        tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
        animator.Play(_electrocutedAnimationId);

        //ANIMATION EVENT SMOKE
        GameObject smokeEffect = Singleton<ResourceManager>.Instance.InstantiateByName("POOF", Vector3.zero, base.gameObject);

        smokeEffect.transform.localPosition = Vector3.zero;
        smokeEffect.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        smokeEffect.GetComponent<tk2dSprite>().color = new Color(0.08627451f, 0.1254902f, 0.18431373f, 1);

        animator.Play(_scorchedAnimationId);

        // A zapped enemy starts sliding out about 1.5 s after Zapped: 0.5 s until this method
        // runs, 0.5 s until _MoveOut, then that tween's own 0.5 s delay.
        Invoke("_MoveOut", 0.5f);
    }

    #endregion
}
