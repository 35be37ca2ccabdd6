/*
 * Pointing hand for tutorial hints: callers first set a direction, then Play starts an endless
 * iTween loop.
 */
using UnityEngine;
using System.Collections;

public class TutorialHandAnimator : MonoBehaviour {
	
	public UISprite handSprite;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetLeft() {
		handSprite.transform.localEulerAngles = new Vector3(0, 0, -45);
	}
	
	public void SetLeftTop() {
		handSprite.transform.localEulerAngles = new Vector3(0, 0, 135);
	}
	
	/// <summary>
	/// Each half-second cycle eases the sprite from its local position toward local (5, 5), then
	/// restarts.
	/// </summary>
	public void Play() {
		Hashtable ht = new Hashtable();
		
		ht.Add("y", 5);
		ht.Add("x", 5);
		ht.Add("easetype", iTween.EaseType.easeInExpo);
		ht.Add("islocal", true);
		ht.Add("looptype", iTween.LoopType.loop);
		ht.Add("time", 0.5f);
		
		iTween.MoveTo(handSprite.gameObject, ht);
	}
}
