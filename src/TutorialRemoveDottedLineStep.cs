/*
 * Brick-placing step that, on cleanup, also destroys the object named dottedLine made by
 * TutorialShowDottedLineStep, if it is still there.
 */
using UnityEngine;

public class TutorialRemoveDottedLineStep : TutorialPlaceBrickStep {
	public TutorialRemoveDottedLineStep():base() {
	}

	public override void StartStep() {
		base.StartStep();
		
		
	}
	
	public override void CleanUp ()
	{
		base.CleanUp ();
		GameObject dottedLine = GameObject.Find("dottedLine");
		if(dottedLine != null) {
			Destroy(dottedLine);
		}
	}
}
