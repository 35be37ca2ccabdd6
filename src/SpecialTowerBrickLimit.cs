/*
 * Runs the special level that caps how many bricks can be placed before the tower levels up.
 * EnterState records the tower level, resets the placed count, listens for placements and spawns,
 * announces ENTER_BRICK_LIMIT_LEVEL and shows a thinking bubble with the count of bricks left.
 * Each placement lowers that count. The first spawn after the cap is reached starts the level up,
 * which plays a breaking-heart animation when UpgradableHealth is at least one. The opening talks
 * for two seconds, then strikes lightning from the checkpoint marker to the enemy. When the strike
 * finishes, the checkpoint is hidden, the enemy is blocked and spawning resumes.
 */
using UnityEngine;

public class SpecialTowerBrickLimit : SpecialTowerLevel
{
	private GameObject _lightningObject;
	private GameObject _subLightningObject;
	private GameObject _checkpointMarker;
	private GameObject _talkObj;

	private int _currentTowerLevel = -1;

	/// <summary>
	/// Counts placements since EnterState and never exceeds the current limit.
	/// </summary>
	private int _brickPlaced;
	private UILabel _brickCountLabel;
	/// <summary>
	/// Set when the cap starts a level up, so later spawns don't start another one; only EnterState
	/// and ExitState clear it.
	/// </summary>
	private bool _levelUping;

	/// <summary>
	/// Looked up on the first capped spawn and never cleared. Later caps handled by this component
	/// skip the heart animation and wait 1.2 seconds, the same total as the 0.6 plus 0.6 heart
	/// path.
	/// </summary>
	private CheckpointHeartAnimator _heartAnimator;

	#region implemented abstract members of SpecialTowerLevel
	public override void EnterState(int currentTowerLevel)
	{
		_currentTowerLevel = currentTowerLevel;
		_brickPlaced = 0;
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);

		Singleton<EventManager>.Instance.DispatchEvent (new GameEvent (GameEvent.ENTER_BRICK_LIMIT_LEVEL));

		_levelUping = false;
		// The bubble shows the full limit until the first placement.
		_CreateBrickCountBubble ();
	}

	public override void ExitState()
	{
		_brickPlaced = 0;
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
		_levelUping = false;
		_DestroyBrickCountBubble ();
		_ClearTalk();
	}
	#endregion

	#region implemented abstract members of SpecialTowerLevel
	public override void PlayStartAnimation()
	{
		Singleton<EnemyManager>.Instance.TriggerEnemyForSpecialTower("EnemyTilt");
		Singleton<BrickManager>.Instance.PauseSpawn();
		Invoke("_OpenTalk", 1f);
	}
	#endregion

	private void _BlockEnemy()
	{
		_PlayCastAnimation();
		_ClearTalk();
		// The opening is reported over as soon as the cast starts, so the manager resumes while
		// the lightning still plays. Spawning itself resumes only when the cast animation
		// completes.
		_AnimationEnd();
	}
	
	private void _HandleBrickSpawned(BaseEvent evt)
	{
		// Checked on spawn rather than on placement, so the brick that hit the cap has already
		// been placed; the newly spawned brick is the one held floating during the level up.
		if (_brickPlaced >= _GetBrickLimit () && !_levelUping)
		{
			GameObject thinkingBubble = WBTools.FindChildByName(Singleton<TowerLevelManager>.Instance.GetCharacter(), "ThinkingBubble(Clone)");
			_brickCountLabel.gameObject.SetActive(false);
			_levelUping = true;
			if(Singleton<VarManager>.Instance.GetVar<int>("UpgradableHealth") >= 1)
			{
				// Keeps the new brick floating until _LevelUp releases it.
				Singleton<BrickManager>.Instance.currentBrick.GetComponent<Brick>().floating = true;

				if(_heartAnimator == null)
				{
					_heartAnimator = GameObject.Find ("CheckpointHeart(Clone)").GetComponent<CheckpointHeartAnimator>();
					_heartAnimator.CreateForgedHeartForBrickLimit(thinkingBubble.transform.FindChild("Bubble1").gameObject);
					Singleton<EventManager>.Instance.DispatchEvent (new GameEvent (GameEvent.BRICK_LIMIT));
					// The heart breaks 0.6 seconds from now and the level up follows 0.6 seconds
					// after that.
					Invoke ("_BreakHeart", 0.6f);
				}
				else
				{
					Invoke ("_LevelUp", 1.2f);
				}
			}
			else
			{
				// Without upgradable health the level up happens at once, with an undo particle
				// placed above the character.
				GameObject upParticleObject = Singleton<ResourceManager>.Instance.InstantiateByName ("UNDO_PARTICLE", Vector3.zero, Singleton<TowerLevelManager>.Instance.GetCharacter());
				upParticleObject.transform.localPosition = new Vector3(-0.3f, 2.5f);
				_LevelUp ();
			}
		}
	}

	private void _BreakHeart()
	{
		if (_heartAnimator != null)
		{
			_heartAnimator.WaitToMove ();
		}
		Invoke ("_LevelUp", 0.6f);
	}

	private void _LevelUp()
	{
		Singleton<BrickManager>.Instance.currentBrick.GetComponent<Brick>().floating = false;
		// Passes the amount by which the current height exceeds the height needed for the previous
		// level.
		Singleton<TowerLevelManager>.Instance.OnLevelUp(Singleton<VarManager>.Instance.GetVar<float>("Height") - Singleton<TowerLevelManager>.Instance.GetPreviousHeightNeeded());
	}
	
	private void _HandleBrickPlaced(BaseEvent evt)
	{
		int brickLimit = _GetBrickLimit ();
		// Placements past the limit are ignored, so the label never goes below zero; with a limit
		// of 6, two placements leave it showing 4.
		if (_brickPlaced < brickLimit) 
		{
			_brickPlaced++;
			
			if (_brickCountLabel != null)
			{
				_brickCountLabel.text = (brickLimit - _brickPlaced).ToString ();
			}
		}
	}
	
	private int _GetBrickLimit()
	{
		// Linear in the tower level with a floor. For example, min 4, factor1 3 and factor2 0.6
		// give 3 + 0.6 × 5 = 6 at level 4, but at level 0 they give 3.6, which the floor raises to
		// 4.
		float brickLimit = Mathf.Max (Singleton<SettingsManager>.Instance.brickLimitMin, Singleton<SettingsManager>.Instance.brickLimitFactor1 + Singleton<SettingsManager>.Instance.brickLimitFactor2 * (_currentTowerLevel + 1));
		return Mathf.RoundToInt (brickLimit);
	}

	private void _CreateBrickCountBubble()
	{
		GameObject towerCharactor = Singleton<TowerLevelManager>.Instance.GetCharacter ();
		
		if (towerCharactor == null)
		{
			return;
		}
		
		// Removes any bubble already on the character, so only one is attached.
		GameObject bubbleObj = WBTools.FindChildByName (towerCharactor, "ThinkingBubble(Clone)");
		
		if (bubbleObj != null)
		{
			GameObject.Destroy (bubbleObj);
		}

		bubbleObj = Singleton<ResourceManager>.Instance.InstantiateByName ("THINKING_BUBBLE", Vector3.zero, towerCharactor);
		
		// If any object along the way is missing, _brickCountLabel stays unset and
		// _HandleBrickPlaced skips the label update.
		if (bubbleObj == null)
		{
			return;
		}
		
		bubbleObj.transform.localScale = new Vector3(1f, 1f, 1f);
		bubbleObj.transform.localPosition = new Vector3(-5.3f, -8.3f, 0);
		GameObject labelObj = WBTools.FindChildByName (bubbleObj, "BrickCountLabel");


		if (labelObj == null)
		{
			return;
		}
		
		_brickCountLabel = labelObj.GetComponent<UILabel> ();

		
		if (_brickCountLabel != null)
		{
			_brickCountLabel.text = _GetBrickLimit ().ToString ();
		}
	}

	private void _DestroyBrickCountBubble()
	{
		GameObject towerCharactor = Singleton<TowerLevelManager>.Instance.GetCharacter ();
		
		if (towerCharactor != null)
		{
			GameObject bubbleObj = WBTools.FindChildByName (towerCharactor, "ThinkingBubble(Clone)");

			if (bubbleObj != null)
			{
				GameObject.Destroy (bubbleObj);
				// The label reference is cleared only when the bubble was found and destroyed.
				_brickCountLabel = null;
			}
		}
	}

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
		_talkObj.transform.localPosition = new Vector3(-180f, 80f, 0f);
		_talkObj.transform.localScale = new Vector3(1f, 1f, 1f);

		// The name is a fixed literal here, while both talk lines come from LanguageManager.
		_talkObj.transform.FindChild ("Name").GetComponent<UILabel> ().text = "阿尔法";
		_talkObj.transform.FindChild ("TalkLabel1").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.GetById("SPECIAL_TOWERLEVEL_LIMIT_TALK_1");
		string talkStr = Singleton<LanguageManager>.Instance.GetById("SPECIAL_TOWERLEVEL_LIMIT_TALK_2");
		// Fills the {BRICK_LIMIT} placeholder with the same limit the bubble shows.
		talkStr = talkStr.Replace ("{BRICK_LIMIT}", _GetBrickLimit ().ToString ());
		_talkObj.transform.FindChild ("TalkLabel2").GetComponent<UILabel> ().text = talkStr;

		Invoke("_BlockEnemy", 2f);
	}

	private void _CreateLightningForDestroyingCheckpoint()
	{
		_lightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0, 0, 6), null);
		Lightning lightning = _lightningObject.GetComponent<Lightning>();
		lightning.isMain = true; 

		_subLightningObject = Singleton<ResourceManager>.Instance.InstantiateByName("LIGHTNING", new Vector3(0, 0, 6), null);
		Lightning subLightning = _subLightningObject.GetComponent<Lightning>();
		subLightning.isMain = false; 

		// Kept in a field so the completion handler can hide this checkpoint once the strike ends.
		_checkpointMarker = GameObject.Find("checkpointMarker");

		if(_checkpointMarker != null)
		{
			Camera mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
			Camera checkpointCamera = GameObject.Find("Checkpoint Camera").GetComponent<Camera>();

			// Maps the marker from the checkpoint camera's view into main-camera world space, so
			// the bolt starts where the marker appears on screen.
			Vector3 lightningStart = _checkpointMarker.transform.position;
			lightningStart = checkpointCamera.WorldToScreenPoint (lightningStart);
			lightningStart = mainCamera.ScreenToWorldPoint(lightningStart);
			lightning.start = lightningStart;
			subLightning.start = lightningStart;
		}

		lightning.end = Singleton<EnemyManager>.Instance.currentEnemy.enemyPosition;
		subLightning.end = Singleton<EnemyManager>.Instance.currentEnemy.enemyPosition;
		Singleton<EventManager>.Instance.DispatchEvent(new EnemyEvent(EnemyEvent.LIGHTNING_START));
	}
	
	private void _PlayCastAnimation()
	{
		_CreateLightningForDestroyingCheckpoint();
		GameObject castEffectObj = Singleton<ResourceManager>.Instance.InstantiateByName("CastBang", Singleton<EnemyManager>.Instance.currentEnemy.enemyPosition, null);
		tk2dSpriteAnimator animator = castEffectObj.GetComponent<tk2dSpriteAnimator>();
		animator.AnimationCompleted = _HandleCastBangCompleted;
		animator.Play();
	}

	void _HandleCastBangCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
	{
		caller.AnimationCompleted = null;
		GameObject.Destroy(caller.gameObject);

		// The checkpoint is hidden only if a checkpointMarker was found when the lightning was created.
		if (_checkpointMarker != null)
		{
			_checkpointMarker.GetComponent<Checkpoint>().HideCheckpoint();
		}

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
	
		// This is the only place in this class where the enemy is blocked and spawning resumes, so
		// both wait for the cast animation to finish.
		Singleton<EnemyManager>.Instance.BlockEnermy();
		Singleton<BrickManager>.Instance.ResumeSpawn();
	}
}
