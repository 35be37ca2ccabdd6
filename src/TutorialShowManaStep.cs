/*
 * Panel step that, half a second after start, slides the mana meter in and fires the undo-button
 * effect event.
 */
using UnityEngine;

public class TutorialShowManaStep : TutorialPanelStep {
	
	public TutorialShowManaStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		Invoke("_ShowMana", 0.5f);
	}
	
	private void _ShowMana() {
		StateChangeMovement.MoveExternal(GameObject.Find("ManaMeterContainer"), "Show", false);
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_SHOW_UNDO_BUTTON));
	}
}
