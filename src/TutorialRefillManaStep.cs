/*
 * Panel step that also sets the Mana variable to the current MaxMana value on start.
 */
using UnityEngine;

public class TutorialRefillManaStep : TutorialPanelStep {
	public TutorialRefillManaStep():base() {
	}

	public override void StartStep() {
		base.StartStep();
		
		Singleton<VarManager>.Instance.SetVar<int>("Mana", Singleton<VarManager>.Instance.GetVar<int>("MaxMana"));
	}
}
