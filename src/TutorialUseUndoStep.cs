/*
 * Panel step that listens for an undo from the start. After half a second it shows a pointing hand
 * on the undo button and slides the boost buttons and mana meter in, and it closes the panel 0.75
 * seconds after the first undo.
 */
using UnityEngine;

public class TutorialUseUndoStep : TutorialPanelStep {
	
	private TutorialHandAnimator _handAnim;
	
	public TutorialUseUndoStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.UNDO_USED, _HandleUndoUsed);
		
		Invoke("_ShowUndo", 0.5f);
	}
	
	private void _ShowUndo() {
		_handAnim = Singleton<ResourceManager>.Instance.InstantiateByName("TUTORIAL_HAND", Vector3.zero, Singleton<SceneManager>.Instance.GetObject("Undo Button")).GetComponent<TutorialHandAnimator>();
		// Placed at local (75, 65) from the undo button and turned -45 degrees by SetLeft.
		_handAnim.transform.localPosition = new Vector3(75, 65);
		_handAnim.SetLeft();
		_handAnim.Play();
		
		StateChangeMovement.MoveExternal(GameObject.Find("BoostButtons"), "Show", false);
		StateChangeMovement.MoveExternal(GameObject.Find("ManaMeterContainer"), "Show", false);
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_SHOW_UNDO_BUTTON));
	}
	
	public override void CleanUp ()
	{
		base.CleanUp ();
		
		if(_handAnim != null) {
			Destroy(_handAnim.gameObject);
		}
		
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.UNDO_USED, _HandleUndoUsed);
		}
		
	}
	
	private void _HandleUndoUsed(BaseEvent evt) {
		if(_handAnim != null) {
			Destroy(_handAnim.gameObject);
		}
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.UNDO_USED, _HandleUndoUsed);
		
		// Invoke needs a method name, and invoking Continue would reach the empty override, so
		// _DoContinue exists to call base.Continue.
		Invoke("_DoContinue", 0.75f);
	}
	
	private void _DoContinue() {
		base.Continue();
	}
	
	public override void Continue ()
	{
		// Do nothing
	}
}
