/*
 * Slides the object to a fixed local point over half a second with iTween, plays "PointClip" when
 * the tween starts, then restores its saved position and hides it.
 */
using UnityEngine;
using System.Collections;

public class CloudPointAnime : MonoBehaviour
{
    private tk2dSpriteAnimator anim;
    private Vector3 oldPosition;
    // Use this for initialization

    void Start()
    {
        anim = GetComponent<tk2dSpriteAnimator>();
    }

    public void Play()
    {
        // Saved so AnimationEnd can put the object back, which lets Play run again from the same
        // spot.
        oldPosition = gameObject.transform.localPosition;

        gameObject.SetActive(true);
        Vector3 target = new Vector3(1.3f, -3.5f);
        Hashtable hash = new Hashtable();
        hash.Add("delay", 0.0f);
        hash.Add("time", 0.5f);
        hash.Add("islocal", true);
        hash.Add("position", target);
        // iTween calls these by method name on this object, so renaming either method silently
        // drops the callback.
        hash.Add("oncomplete", "AnimationEnd");
        hash.Add("onstart", "AnimationStart");
        iTween.MoveTo(gameObject, hash);
    }

    void OnUpdateTween(float value)
    {
        tk2dBaseSprite _sprite = gameObject.GetComponent<tk2dBaseSprite>();
        _sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, value);
    }

    void AnimationStart()
    {
        anim.Play("PointClip");
    }

    void AnimationEnd()
    {
        gameObject.transform.localPosition = oldPosition;
        gameObject.SetActive(false);
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        // Stops any tween still running on this object.
        iTween.Stop(gameObject);
    }
}
