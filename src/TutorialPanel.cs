/*
 * Scales a panel up from zero when it starts and back down to zero on Close, then raises OnClose
 * once the shrink has finished.
 */
using UnityEngine;
using System.Collections;

public class TutorialPanel : MonoBehaviour {
	
	public delegate void TutorialPanelHandler(TutorialPanel tutorialPanel);
	
	public event TutorialPanelHandler OnClose;
	
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3();
		
		Hashtable ht = new Hashtable();
		ht.Add("x", 1);
		ht.Add("y", 1);
		ht.Add("z", 1);
		ht.Add("islocal", true);
		ht.Add("time", 0.6f);
		ht.Add("easetype", iTween.EaseType.easeOutElastic);
		
		iTween.ScaleTo(gameObject, ht);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Close() {
		Hashtable ht = new Hashtable();
		ht.Add("x", 0);
		ht.Add("y", 0);
		ht.Add("z", 0);
		ht.Add("islocal", true);
		ht.Add("time", 0.3f);
		// iTween calls this back by method name on the panel's GameObject, so renaming
		// _HandleCloseComplete would stop OnClose from firing.
		ht.Add("oncomplete", "_HandleCloseComplete");
		
		iTween.ScaleTo(gameObject, ht);
	}
	
	private void _HandleCloseComplete() {
		if(OnClose != null) {
			OnClose(this);
		}
	}
	
}
