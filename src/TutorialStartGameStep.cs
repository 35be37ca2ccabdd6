/*
 * Wizard step that clears the board. After the wizard's action animation and a 0.3-second delay,
 * every brick is removed with spawning paused, and lightning plus a poof mark each brick at or
 * above y 0. After another 0.2 seconds the lightning is destroyed and the step ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialStartGameStep : TutorialWizardStep {
	
	/// <summary>
	/// Collects each lightning object so _HandleLightningDone can destroy them all at once.
	/// </summary>
	private ArrayList _lightningObjects = new ArrayList();
	
	public TutorialStartGameStep():base() {
	}

	public override void StartStep() {
		
		wizardObject.GetComponent<TutorialWizardAnimator>().Action();
		
		Invoke("_RemoveBricks", 0.3f);
	}
	
	private void _RemoveBricks() {
		BrickManager brickManager = Singleton<BrickManager>.Instance;
		brickManager.PauseSpawn();
		List<Brick> forDelete = brickManager.bricks;
		foreach(Brick brick in forDelete) {
			brickManager.RemoveBrick(brick);
			
			// Create lightning only for bricks which are above screen to avoid weird lightning effect to bottom
			// from brick which have been removed behind log
			_CreateLightning(brick.transform.position);
		}
		
		Invoke("_HandleLightningDone", 0.2f);
		
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_LIGHTNING_LIGHT));
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_REMOVE_BRICKS));
	}
	
	private void _CreateLightning(Vector3 position) {
		// With bricks at y 4, 1 and -2, only the first two get lightning and a poof; the third is
		// removed without effects.
		if(position.y < 0) {
			return;
		}
		
		GameObject castPoint = WBTools.FindChildByName(wizardObject, "CastEffectsContainer");
		
		GameObject lightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0,0,6), null);
		Lightning lightning = lightningObject.GetComponent<Lightning>();
		lightning.segments = 10;
		lightning.startWidth = 0.2f;
		lightning.endWidth = 0.2f;
		lightning.range = 0.4f;
		lightning.startObject = castPoint;
		lightning.start = castPoint.transform.position;
		lightning.end = position;
		
		Singleton<ResourceManager>.Instance.InstantiateByName("POOF", position, null);
		
		_lightningObjects.Add(lightningObject);
	}
	
	private void _HandleLightningDone() {
		foreach(GameObject obj in _lightningObjects) {
			Destroy(obj);
		}
		_TutorialStepDone();
	}
}
