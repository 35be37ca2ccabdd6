/*
 * Runs the special level in which every falling brick is enlarged. EnterState enlarges the current
 * brick and listens for brick spawns so each new brick is enlarged too. ExitState stops listening
 * and puts the current brick back to NORMAL at unit scale. The opening, started by
 * PlayStartAnimation, pauses spawning, shows a talk bubble after one second, fires three lightning
 * casts from the top GUI toward the enemy, then blocks the enemy, resumes spawning and reports
 * that the animation has ended. Invoke finds each step by method name, so renaming those methods
 * means changing the strings too.
 */
using UnityEngine;

public class SpecialTowerBrickLarge : SpecialTowerLevel
{
	private GameObject _lightningObject;
	private GameObject _subLightningObject;
	private GameObject _talkObj;

	#region implemented abstract members of SpecialTowerLevel
	public override void EnterState(int currentTowerLevel)
	{
		// The listener covers bricks spawned later; the current brick is handled directly because
		// its spawn event has already passed.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		if (Singleton<BrickManager>.Instance.currentBrick != null)
		{
			_ChangeBrickStateForSpecialTowerLevel(Singleton<BrickManager>.Instance.currentBrick);
		}
	}
	public override void ExitState()
	{
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		if (Singleton<BrickManager>.Instance.currentBrick != null)
		{
			Singleton<BrickManager>.Instance.currentBrick.ChangeState("NORMAL", null);
			// Undoes the enlargement by setting the scale back to one on each axis.
			Singleton<BrickManager>.Instance.currentBrick.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		_ClearTalk();
	}
	private void _HandleBrickSpawned(BaseEvent evt)
	{
		// Uses BrickManager's currentBrick rather than the event, so it relies on currentBrick
		// already holding the new brick when BRICK_SPAWNED is dispatched.
		_ChangeBrickStateForSpecialTowerLevel(Singleton<BrickManager>.Instance.currentBrick);
	}

	private void _ChangeBrickStateForSpecialTowerLevel(Brick brick)
	{
		if (brick == null)
		{
			return;
		}

		brick.Enlarge ();
	}
	#endregion

	#region implemented abstract members of SpecialTowerLevel
	public override void PlayStartAnimation()
	{
		Singleton<EnemyManager>.Instance.TriggerEnemyForSpecialTower("EnemyLarge");
		// Spawning stays paused until _BlockEnemy, which runs four seconds after this call, so no
		// brick drops during the talk and the casts.
		Singleton<BrickManager>.Instance.PauseSpawn();
		Invoke("_OpenTalk", 1f);
	}
	#endregion

	private void _ClearTalk()
	{
		if (_talkObj != null)
		{
			GameObject.Destroy(_talkObj);
			_talkObj = null;
		}
	}

	private void _OpenTalk()
	{
		_talkObj = Singleton<ResourceManager>.Instance.InstantiateByName("TALK_IN_GAME", Vector3.zero, GameObject.Find ("Center"));
		Camera mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		Camera guiCamera = GameObject.Find("GuiCamera").GetComponent<Camera>();
		Vector3 towerLocalPosition = Vector3.zero;
		towerLocalPosition = mainCamera.WorldToScreenPoint(towerLocalPosition);
		towerLocalPosition = guiCamera.ScreenToWorldPoint(towerLocalPosition);
		// The bubble sits at a fixed local offset under the Center object.
		_talkObj.transform.localPosition = new Vector3(-180f, 80f, 0f);
		_talkObj.transform.localScale = new Vector3(1f, 1f, 1f);

		_talkObj.transform.FindChild ("Name").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.GetById("EnemyLarge");
		_talkObj.transform.FindChild ("TalkLabel1").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.GetById("SPECIAL_TOWERLEVEL_LARGE_TALK_1");
		_talkObj.transform.FindChild ("TalkLabel2").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.GetById("SPECIAL_TOWERLEVEL_LARGE_TALK_2");

		float offet = 2f;
		// Casts start 2, 2.5 and 3 seconds after the talk opens, and _BlockEnemy is also due at 3
		// seconds, so spawning resumes around the last cast rather than after its animation.
		for (int i = 0; i < 3; i++)
		{
			Invoke("_PlayCastAnimation", offet + i * 0.5f);
		}
		Invoke("_BlockEnemy", 3f);
	}

	private void _PlayCastAnimation()
	{
		// The first cast removes the talk bubble, and later casts find it already gone.
		_ClearTalk ();
		// Only one lightning pair is kept, so the previous cast's pair is destroyed before a new
		// pair is made.
		if (_lightningObject != null) GameObject.Destroy(_lightningObject);
		if (_subLightningObject != null) GameObject.Destroy(_subLightningObject);
		_CreateLightningForDestroyingCheckpoint();
		GameObject castEffectObj = Singleton<ResourceManager>.Instance.InstantiateByName("CastBang", Singleton<EnemyManager>.Instance.currentEnemy.enemyPosition, null);
		tk2dSpriteAnimator animator = castEffectObj.GetComponent<tk2dSpriteAnimator>();
		// The handler destroys whichever lightning pair the fields hold when it runs, which can be
		// a later cast's pair.
		animator.AnimationCompleted = _HandleCastBangCompleted;
		animator.Play();
	}
	
	void _HandleCastBangCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
	{
		// Unhooking first stops this animator from calling the handler again.
		caller.AnimationCompleted = null;
		GameObject.Destroy(caller.gameObject);
		
		if(_lightningObject != null)
		{
			GameObject.Destroy(_lightningObject);
			_lightningObject = null;
		}
		
		if(_subLightningObject != null)
		{
			GameObject.Destroy(_subLightningObject);
			_subLightningObject = null;
		}
	}

	private void _BlockEnemy()
	{
		Singleton<EnemyManager>.Instance.BlockEnermy();
		Singleton<BrickManager>.Instance.ResumeSpawn();
		
		_AnimationEnd();
	}
	
	private void _CreateLightningForDestroyingCheckpoint()
	{
		_lightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0, 0, 6), null);
		Lightning lightning = _lightningObject.GetComponent<Lightning>();
		lightning.isMain = true; 
		
		_subLightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0, 0, 6), null);
		Lightning subLightning = _subLightningObject.GetComponent<Lightning>();
		subLightning.isMain = false; 
		
		GameObject guiTopLabelRootObj = GameObject.Find("GUITop");
		
		if(guiTopLabelRootObj != null)
		{
			Camera mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
			Camera topGUICamera = GameObject.Find("TopGUICamera").GetComponent<Camera>();
			
			// Maps the GUITop position through the top GUI camera to screen space and then through
			// the main camera back to world space, so the bolt starts where that element appears
			// on screen. Without GUITop, start is not set here.
			Vector3 lightningStart = guiTopLabelRootObj.transform.position;
			lightningStart = topGUICamera.WorldToScreenPoint (lightningStart);
			lightningStart = mainCamera.ScreenToWorldPoint(lightningStart);
			lightning.start = lightningStart;
			subLightning.start = lightningStart;
		}
		
		lightning.end = Singleton<EnemyManager>.Instance.currentEnemy.enemyPosition;
		subLightning.end = Singleton<EnemyManager>.Instance.currentEnemy.enemyPosition;
		Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.LIGHTNING_START));
	}
}
