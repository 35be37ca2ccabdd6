/*
 * Plays a short pulse on the attached object. ShowBoughtHighlight grows it to 1.15 times its
 * resting scale over 0.2 seconds with iTween, and the completion callback tweens it back to that
 * resting scale. The resting scale is captured in Start, or on the first pulse if Start has not
 * run yet. Any running tween is stopped before a new pulse and when the object is destroyed.
 */
using UnityEngine;

using System.Collections;

public class BoughtHighlight : MonoBehaviour
{
    private Vector3 _initialScale;
    private const float _BOUGHT_HIGHLIGHT_SCALE = 1.15f;
    private const float _TWEEN_TIME = 0.2f;

    private void Start()
    {
        _initialScale = transform.localScale;
    }

    private void OnDestroy()
    {
        iTween.Stop(gameObject);
    }

    public void ShowBoughtHighlight()
    {
        // Zero means Start has not captured the scale yet, for example when this call comes before
        // the first frame.
        if (_initialScale == Vector3.zero)
        {
            _initialScale = transform.localScale;
        }
        // Stopping the tween and resetting the scale first makes repeated calls restart from rest
        // rather than compounding, so a base scale of 1 always peaks at 1.15.
        iTween.Stop(gameObject);
        transform.localScale = _initialScale;
        Vector3 targetScale = _initialScale * _BOUGHT_HIGHLIGHT_SCALE;
        Hashtable scaleData = new Hashtable();
        scaleData.Add("time", _TWEEN_TIME);
        scaleData.Add("scale", targetScale);
        scaleData.Add("ignoretimescale", false);
        scaleData.Add("easetype", "easeInOutCirc");
        scaleData.Add("oncomplete", "_HandleBoughtHighlightVisible");
        scaleData.Add("oncompletetarget", gameObject);
        iTween.ScaleTo(gameObject, scaleData);
    }

    private void _HandleBoughtHighlightVisible()
    {
        Hashtable scaleData = new Hashtable();
        scaleData.Add("time", _TWEEN_TIME);
        scaleData.Add("scale", _initialScale);
        scaleData.Add("ignoretimescale", false);
        scaleData.Add("easetype", "easeInOutCirc");
        scaleData.Add("oncomplete", "_HandleBoughtHighlightVisible");
        scaleData.Add("oncompletetarget", gameObject);
        iTween.ScaleTo(gameObject, scaleData);
    }
}
