/*
 * Plays a short stretch-and-settle pulse on the height of an arrow sprite that stays hidden when
 * idle. PlayAnimation shows the sprite and chains three steps through callbacks. The height goes
 * from 32 to 50 linearly over 0.2 s, then from 50 back to 38 with an overshooting ease over 0.2 s,
 * and the sprite hides 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class HeightArrowAnimator : MonoBehaviour {
    private const float low = 32;
    private const float normal = 38;
    private const float high = 50;

	// Use this for initialization
	void Start () {
        this.gameObject.GetComponent<UISprite>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void PlayAnimation()
    {
        this.gameObject.GetComponent<UISprite>().enabled = true;
        // Cancelling the pending hide lets a replay started during that last 0.5 s keep the sprite
        // visible.
        this.CancelInvoke("_DisableSprite");

        Hashtable hash = new Hashtable();
        hash.Add("time", 0.2f);
        hash.Add("from", low);
        hash.Add("to", high);
        hash.Add("easetype", iTween.EaseType.linear);
        hash.Add("onupdate", "_UpdateHeight");
        hash.Add("onupdatetarget", gameObject);
        hash.Add("oncomplete", "_AnimationComplete");
        hash.Add("oncompletetarget", gameObject);
        iTween.ValueTo(gameObject, hash);
    }

    void _UpdateHeight(float value)
    {
        // Height is truncated to an int on each tween update, so 37.9 becomes 37.
        gameObject.GetComponent<UISprite>().height = (int)value;
    }

    void _AnimationComplete()
    {
        Hashtable hash = new Hashtable();
        hash.Add("time", 0.2f);
        hash.Add("from", high);
        hash.Add("to", normal);
        hash.Add("easetype", iTween.EaseType.easeOutBack);
        hash.Add("onupdate", "_UpdateHeight");
        hash.Add("onupdatetarget", gameObject);
        hash.Add("oncomplete", "_FinishAnimation");
        hash.Add("oncompletetarget", gameObject);
        iTween.ValueTo(gameObject, hash);

    }

    void _FinishAnimation()
    {
        this.Invoke("_DisableSprite", 0.5f);
    }

    void _DisableSprite()
    {
        this.gameObject.GetComponent<UISprite>().enabled = false;
    }
}
