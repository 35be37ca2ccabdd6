/*
 * Wizard step that spawns a brick by magic. StartStep plays the cast animation; 0.3 seconds later
 * _DoSpawn picks and creates a brick with some brick numbers excluded and draws lightning to it;
 * 0.3 seconds after that the lightning is removed and the step ends. The new brick is left
 * floating and unable to fall, for later steps to release.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialSpawnBrickStep : TutorialWizardStep {
	
	private GameObject lightningObject;
	private List<int> _forbiddenBricks;
	private bool _rotationAllowed;
	
	public TutorialSpawnBrickStep():base() {
		// Defaults to forbidding brick numbers 0 and 3; SetForbiddenBricks replaces this list.
		List<int> forbiddenBricks = new List<int>();
		forbiddenBricks.Add(0);
		forbiddenBricks.Add(3);
		
		_forbiddenBricks = forbiddenBricks;
	}
	
	public override void StartStep() {
		
		// When rotation is allowed the variable is left as it was, not set to 1.
		if(!_rotationAllowed) {
			Singleton<VarManager>.Instance.SetVar<int>("RotationAllowed", 0);
		}
		
		wizardObject.GetComponent<TutorialWizardAnimator>().Cast();
		
		Invoke("_DoSpawn", 0.3f);
	}
	
	private void _DoSpawn() {
		// Spawn the brick
		BrickManager brickManager = Singleton<BrickManager>.Instance;
		// The exclusions are added only around PickNextBrick and removed again, so they limit this
		// one pick and not later spawns.
		foreach(int i in _forbiddenBricks) {
			brickManager.AddForbiddenBrickNumber(i);
		}
		Singleton<BrickManager>.Instance.PickNextBrick();
		foreach(int i in _forbiddenBricks) {
			brickManager.RemoveForbiddenBrickNumber(i);
		}
		
		Singleton<BrickManager>.Instance.CreateNewBrick();
		
		Brick wizardBrick = Singleton<BrickManager>.Instance.currentBrick;
		wizardBrick.floating = true;
		wizardBrick.allowMoveDown = false;
		
		Singleton<BrickManager>.Instance.ResumeSpawn();
		
		// Create lightning
		GameObject castPoint = WBTools.FindChildByName(wizardObject, "CastEffectsContainer");
		
		lightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0,0,6), null);
		Lightning lightning = lightningObject.GetComponent<Lightning>();
		lightning.segments = 10;
		lightning.startWidth = 0.2f;
		lightning.endWidth = 0.2f;
		lightning.range = 0.4f;
		lightning.start = castPoint.transform.position;
		lightning.end = wizardBrick.transform.position;
		
		Invoke("_RemoveLightning", 0.3f);
		
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_LIGHTNING_LIGHT));
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_SPAWN_BRICK));
	}
	
	private void _RemoveLightning() {
		if(lightningObject != null) {
			Destroy(lightningObject);
		}
		_TutorialStepDone();
	}
	
	/// <summary>
	/// Keeps the caller's list itself, not a copy.
	/// </summary>
	public TutorialSpawnBrickStep SetForbiddenBricks(List<int> forbiddenBricks) {
		_forbiddenBricks = forbiddenBricks;
		
		return this;
	}
	
	public TutorialSpawnBrickStep SetRotationAllowed(bool rotationAllowed) {
		_rotationAllowed = rotationAllowed;
		
		return this;
	}
}
