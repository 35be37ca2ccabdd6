/*
 * Sets up a message as either a sprite or a label, then animates it in to moveInPosition, holds
 * it, animates it out to moveOutPosition and destroys it. Positions and completeTime are set from
 * outside before StartMoveIn. The steps are chained through iTween completion callbacks that are
 * found by method name.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Sprite names passed to CreateMessageSprite.
/// </summary>
public class MsgSpriteName
{
    public const string TERMINATING_MSG_RIGHT = "TerminatingMessageRight";
    public const string TERMINATING_MSG_LEFT = "TerminatingMessageLeft";
}

public class DriftingMessage2 : MonoBehaviour {
    public UISprite msgSprite;
    public UILabel msgLabel;

    public Vector3 moveInPosition = Vector3.zero;
    public Vector3 moveOutPosition = Vector3.zero;
    public float completeTime = 1.5f;

    public void CreateMessageSprite(string msgSpriteName, int mWidth, int mHeight)
    {
        if (msgSprite == null)
        {
            return;
        }
        // Only one of the sprite and the label is shown at a time.
        msgSprite.enabled = true;
        msgLabel.enabled = false;

        msgSprite.spriteName = msgSpriteName;
        msgSprite.width = mWidth;
        msgSprite.height = mHeight;
    }
    public void CreateMessageLabel(string message)
    {
        if (msgLabel == null)
        {
            return;
        }
        msgLabel.enabled = true;
        msgSprite.enabled = false;
    }

    #region MOVE_METHODS
    public void StartMoveIn(float waitTime = 0f)
    {
        Vector3 pos = moveInPosition;
        Hashtable hash = new Hashtable();
        hash.Add("time", completeTime);
        hash.Add("islocal", true);
        hash.Add("position", pos);
        hash.Add("easeType", iTween.EaseType.easeInOutQuad);
        hash.Add("oncomplete", "_MoveInAnimationEnd");
        hash.Add("oncompletetarget", gameObject);
        // The wait time rides along as the completion parameter, so the hold begins only after the
        // in-tween ends. With completeTime 1.5 and waitTime 2, the message lives about 5 seconds.
        hash.Add("oncompleteparams", waitTime);
        iTween.MoveTo(gameObject, hash);
    }
    void _MoveInAnimationEnd(float waitTime)
    {
        this.Invoke("_MoveOut", waitTime);
    }

    void _MoveOut()
    {
        Vector3 pos = moveOutPosition;
        Hashtable hash = new Hashtable();
        hash.Add("time", completeTime);
        hash.Add("islocal", true);
        hash.Add("position", pos);
        hash.Add("easeType", iTween.EaseType.easeInOutQuad);
        hash.Add("oncomplete", "_Destroy");
        hash.Add("oncompletetarget", gameObject);
        iTween.MoveTo(gameObject, hash);
    }

    void _Destroy()
    {
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
    #endregion
}
