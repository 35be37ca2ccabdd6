/*
 * Panel step that slides the Flags object in and fires the health effect when its panel opens, and
 * plays no teacher speech.
 */
using UnityEngine;

public class TutorialShowHealthStep : TutorialPanelStep {

	public TutorialShowHealthStep():base() {
	}
	
	protected override void _OnPanelOpen()
	{
		base._OnPanelOpen();
		StateChangeMovement.MoveExternal(GameObject.Find("Flags"), "Show", false);
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_SHOW_HEALTH));
	}
	
	protected override void _DispatchTeacherSpeechEvent ()
	{
		//Do not speak
	}
}
