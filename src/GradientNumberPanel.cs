/*
 * Floats a number panel upward by targetHeight over liveTime while fading its container out, then
 * destroys it.
 */
using UnityEngine;
using System.Collections;

public class GradientNumberPanel : MonoBehaviour {

    public UILabel numberLabel;
    public UIWidget container;

	public float liveTime = 0.5f;
	public float targetHeight = 2.0f;

	// Use this for initialization
	void Start () {
		Hashtable hash = new Hashtable ();
		hash.Add("time", liveTime);
		hash.Add("y", targetHeight);
		hash.Add("oncomplete", "_Destroy");
		hash.Add("oncompletetarget", this.gameObject);
		iTween.MoveAdd(this.gameObject, hash);

		hash.Clear ();
		float fadeInTime = 0.2f;
		// The fade waits 0.2 s and then runs for the rest of liveTime, so both tweens end
		// together. With liveTime 0.5, alpha goes from 1 to 0 over 0.3 s.
		hash.Add("time", liveTime-fadeInTime);
		hash.Add("delay", fadeInTime);
		hash.Add("from", 1.0f);
		hash.Add("to", 0.0f);
		hash.Add("onupdate", "_OnAlphaUpdate");
		hash.Add("onupdatetarget", this.gameObject);
		iTween.ValueTo(container.gameObject, hash);
	}

    void _OnAlphaUpdate(float value)
    {
        container.alpha = value;
    }

    void _Destroy()
    {
        Destroy(this.gameObject);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
