/*
 * Slides a two-label message panel in and out along local x with iTween, and moves it slowly
 * rightward while drifting is set. StartMoveIn starts the content 15 units left of the local
 * origin on the first show, or 15 units right of it after a move-out, and tweens it to the origin.
 * StartMoveOut tweens the content to 15 units right of its current x, but never starts from left
 * of the origin. The start of each move dispatches a show or hide EffectEvent, choosing the
 * in-menu variant from inMenu. The start of a move-out also clears drifting.
 */
using UnityEngine;
using System.Collections;

public class DriftingMessagePanel : MonoBehaviour
{

    /// <summary>
    /// The value is negative, so adding it shifts left and subtracting it shifts right.
    /// </summary>
    const float _OFFSET_X_HIDDEN = -15f;

    public UILabel message1Label;
    public UILabel message2Label;

    /// <summary>
    /// Set by each move call; it decides which side the next move-in starts from.
    /// </summary>
    bool _hidden = false;

    bool _drifting = false;

    /// <summary>
    /// This is the move-in target, which StartMoveIn sets to the local origin. StartMoveOut uses
    /// its x as the lowest starting point for the exit.
    /// </summary>
    Vector3 _originalTargetPosition;

    public GameObject content;

    public float moveInTime = 0.4f;

    public float moveOutTime = 0.3f;

    bool _inMenu;

    public bool inMenu {
        set {
            _inMenu = value;
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if (_drifting) {
            Vector3 pos = content.transform.position;
            // Fixed drift of 0.5 world units per second, independent of the tween times.
            pos.x += 0.5f * Time.deltaTime;
            content.transform.position = pos;
        }
	}
    
    void OnDestroy()
    {
        iTween.Stop(content);
    }

    public void SetMessages(string text1, string text2, bool useCH = true) {
        message1Label.text = text1;
        message2Label.text = text2;
    }

    /// <summary>
    /// Start moving into view. Invokes callback when finished.
    /// </summary>
    /// <param name="onCompleteMethodName">Callback method.</param>
    public void StartMoveIn(GameObject onCompleteTarget, string onCompleteMethodName, float delay = 0f)
    {

        Vector3 targetPosition = new Vector3();
        _originalTargetPosition = targetPosition;


        if (!_hidden) {
            Vector3 offsetPos = targetPosition;
            offsetPos.x += _OFFSET_X_HIDDEN;
            content.transform.localPosition = offsetPos;
        } else {
            Vector3 hiddenPos = targetPosition;
            hiddenPos.x -= _OFFSET_X_HIDDEN;
            content.transform.localPosition = hiddenPos;
        }

        content.SetActive(true);
        Hashtable tweenParams = new Hashtable();
        tweenParams.Add("islocal", true);
        tweenParams.Add("position", targetPosition);
        tweenParams.Add("time", moveInTime);
        tweenParams.Add("delay", delay);
        tweenParams.Add("easeType", "easeInOutQuad");
        tweenParams.Add("onstart", "_HandleMoveInStarted");
        tweenParams.Add("onstarttarget", this.gameObject);
        tweenParams.Add("oncomplete", onCompleteMethodName);
        tweenParams.Add("oncompleteTarget", onCompleteTarget);

        iTween.MoveTo(content, tweenParams);

        _hidden = false;
    }

    void _HandleMoveInStarted(){
        if (_inMenu) {
            Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.SHOW_DRIFTING_MESSAGE_IN_MENU, null, 0.0f));
        } else {
            Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.SHOW_DRIFTING_MESSAGE, null, 0.0f));
        }        
    }


    /// <summary>
    /// Start moving out of view.
    /// </summary>
    public void StartMoveOut(GameObject onCompleteTarget = null, string onCompleteMethodName = null, float delay = 0f)
    {
        // Stops any move-in still running, so only one tween drives the position.
        iTween.Stop(content);
        Vector3 currentPosition = content.transform.localPosition;
        Vector3 targetPosition = currentPosition;
        // Example: caught mid move-in at x -5, the target becomes 0 + 15 = 15; after drifting to x
        // 2, it becomes 2 + 15 = 17.
        if (targetPosition.x < _originalTargetPosition.x) {
            targetPosition.x = _originalTargetPosition.x;
        }
        targetPosition.x -= _OFFSET_X_HIDDEN;

        Hashtable tweenParams = new Hashtable();
        tweenParams.Add("islocal", true);
        tweenParams.Add("position", targetPosition);
        tweenParams.Add("time", moveOutTime);
        tweenParams.Add("delay", delay);
        tweenParams.Add("easeType", "easeInBack");
        tweenParams.Add("onstart", "_HandleMoveOutStart");
        tweenParams.Add("onstartTarget", this.gameObject);
        // The completion callback is registered only when both a target and a non-empty method
        // name are given.
        if(onCompleteTarget != null && onCompleteMethodName != null && onCompleteMethodName.Length > 0){
            tweenParams.Add("oncompleteTarget", onCompleteTarget);
            tweenParams.Add("oncomplete", onCompleteMethodName);
        }
        

        iTween.MoveTo(content, tweenParams);

        _hidden = true;
    }
    public bool drifting {
        get {
            return _drifting;
        }
        set { 
            _drifting = value;
        }

    }
    void _HandleMoveOutStart(){
        if (_inMenu) {
            Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.HIDE_DRIFTING_MESSAGE_IN_MENU, null, 0.0f));
        } else {
            Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.HIDE_DRIFTING_MESSAGE, null, 0.0f));
        }
        _drifting = false;
    }
}
