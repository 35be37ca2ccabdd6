/*
 * Panel step that also places a dotted line at world (3.5, 10, 5), named so
 * TutorialRemoveDottedLineStep can find it.
 */
using UnityEngine;

public class TutorialShowDottedLineStep : TutorialPanelStep {

	public TutorialShowDottedLineStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		
		GameObject dottedLine = Singleton<ResourceManager>.Instance.InstantiateByName("TUTORIAL_DOTTED_LINE", new Vector3(3.5f, 10, 5), null);
		dottedLine.name = "dottedLine";
	}
}
