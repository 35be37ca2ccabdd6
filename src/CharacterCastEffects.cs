/*
 * Plays the character's spell-cast visuals and reports when they end. Listeners registered in
 * Start drive three cast paths. A power-up cast plays a bang and then lightning into the sky. An
 * undo cast plays a bang and then strikes the undone brick. A reward-stage cast strikes the
 * current enemy and the next-brick display. Each path first moves the effect container beside the
 * character and later dispatches CAST_EFFECT_COMPLETE. For power-ups, completion waits on three
 * flags shared with the dark-sky and cloud events. The sky lightnings are kept in a list that
 * Update re-aims every frame and _EffectDone destroys.
 */
using System.Collections;
using UnityEngine;

public class CharacterCastEffects : MonoBehaviour {
	/// <summary>
	/// Sky lightnings are added in pairs, main at even index and secondary at odd, which the column
	/// spacing in Update relies on.
	/// </summary>
	private ArrayList _lightningObjects;
	
	private int _powerUpLevel;
	private GameObject castEffectsContainer;
	private GameObject rays;
	private GameObject _undoneBrick;
	private GameObject _nextBrickContainer;
	private Camera _mainCamera;
	
	private FloatingCharacterPositioner positioner;
	/// <summary>
	/// Each flag is false only while its part of a power-up cast is still running, and
	/// _CheckEffectsDone needs all three true.
	/// </summary>
	private bool lightningDone = true;
	private bool gradientDone = true;
	private bool cloudsDone = true;
	
	/// <summary>
	/// Sky lightnings end this far above the container, and their columns spread across
	/// _LIGHTNING_WIDTH in total.
	/// </summary>
	private static float _LIGHTNING_HEIGHT = 20f;
	private static float _LIGHTNING_WIDTH = 15f;
	
	// Use this for initialization
	private void Start() {
		_lightningObjects = new ArrayList();
		positioner = gameObject.GetComponent<FloatingCharacterPositioner>();
		castEffectsContainer = WBTools.FindChildByName(gameObject, "CastEffectsContainer");
		
		_mainCamera = SceneManager.Instance.GetComponent<Camera>("Main Camera");
		
		rays = WBTools.FindChildByName(castEffectsContainer, "Rays");
		
		_nextBrickContainer = SceneManager.Instance.GetObject("NextBricksContainer");
		
		EventManager.Instance.AddEventListener(GameEvent.POWERUP_USED, _handlePowerUpUsed);
		EventManager.Instance.AddEventListener(CastEffectEvent.DARK_SKY_DONE, _HandleSkyGradientDone);
		EventManager.Instance.AddEventListener(CastEffectEvent.DARK_CLOUDS_DONE, _HandleCloudsDone);
		EventManager.Instance.AddEventListener(GameEvent.UNDO_USED, _HandleUndoUsed);
		EventManager.Instance.AddEventListener(GameEvent.REWARD_STAGE_START_LIGHTNING, _HandleRewardStageStartLightning);
	}
	
	private void OnDestroy()
	{
		// Listener removal is skipped when the event manager no longer exists, but tracked sky
		// lightnings are destroyed either way.
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.POWERUP_USED, _handlePowerUpUsed);
			EventManager.Instance.RemoveEventListener(CastEffectEvent.DARK_SKY_DONE, _HandleSkyGradientDone);
			EventManager.Instance.RemoveEventListener(CastEffectEvent.DARK_CLOUDS_DONE, _HandleCloudsDone);
			EventManager.Instance.RemoveEventListener(GameEvent.UNDO_USED, _HandleUndoUsed);
			EventManager.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_START_LIGHTNING, _HandleRewardStageStartLightning);
		}
		
		_RemoveLightnings();
	}
	
	private void _handlePowerUpUsed(BaseEvent evt) {
		// The effect origin is set before anything spawns, because the bang and every lightning
		// start read this position.
		castEffectsContainer.transform.localPosition = new Vector3((positioner.flipped ? -.25f : .6f), 0.65f, 0.0f);
		// evt.data is cast to string, so the event must carry the power-up id; its level decides
		// what the parameterless _CreateLightning adds.
		string powerUpId = (string) evt.data;
		_powerUpLevel = PowerUpManager.Instance.GetPowerUpById(powerUpId).level;
		
		EventManager.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.CAST_EFFECT_STARTED, _powerUpLevel));
		EventManager.Instance.DispatchEvent(new EffectEvent(EffectEvent.POWER_UP_CAST_STARTED, _powerUpLevel));
		
		_PlayCastBangAnime();
		// Invoke finds the method by name, so renaming any Invoke target here breaks the delayed
		// call without a compile error; it runs 0.3 s after the bang starts.
		Invoke("_CreateLightning", .3f);
	}
	
	private void _HandleUndoUsed(BaseEvent evt) {
		castEffectsContainer.transform.localPosition = new Vector3((positioner.flipped ? -1.0f : 1.4f), 0.1f, 0.0f);
		
		EventManager.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.CAST_EFFECT_STARTED, null));
		EventManager.Instance.DispatchEvent(new EffectEvent(EffectEvent.UNDO_CAST_STARTED, null));
		
		// evt.data must be a Brick; it is kept so _CreateUndoLightning can strike it 0.3 s later.
		_undoneBrick = ((Brick) evt.data).gameObject;
		_PlayCastBangAnime();
		Invoke("_CreateUndoLightning", .3f);
	}
	
	private void _PlayCastBangAnime() {
		GameObject castBangObj = ResourceManager.Instance.InstantiateByName("CastBang", castEffectsContainer.transform.position);
		tk2dSpriteAnimator castBangAnimator = castBangObj.GetComponent<tk2dSpriteAnimator>();
		castBangAnimator.AnimationCompleted = _HandleCastBangCompleted;
		castBangAnimator.Play();
	}
	
	private void _HandleCastBangCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) {
		// The callback is cleared before the object is destroyed, so each bang plays once and is
		// removed.
		caller.AnimationCompleted = null;
		GameObject.Destroy(caller.gameObject);
	}
	
	private void _CreateUndoLightning() {
		// Unity's null check is also true for a brick destroyed during the delay. In that case no
		// lightning, blast or coins appear, but completion is still dispatched.
		if (_undoneBrick != null) {
			_CreateLightning(_undoneBrick, _undoneBrick.transform.position, .3f);
			GameObject blast = ResourceManager.Instance.InstantiateByName("CAST_BLAST_EFFECT", _undoneBrick.transform.position, castEffectsContainer);
			blast.transform.localScale = new Vector3(.5f, .5f, 1.0f);
			ResourceManager.Instance.InstantiateByName("UNDO_PARTICLE", _undoneBrick.transform.position);
			// The visible coin effect and the CoinsEarned total both use the same undoCoin amount.
			BrickManager.Instance.AddCoinsEffect(SettingsManager.Instance.undoCoin, _undoneBrick.transform.position);
			VarManager.Instance.AddToVar<int>("CoinsEarned", SettingsManager.Instance.undoCoin);
		}
		Invoke("_CastEffectComplete", .2f);
	}
	
	private void _HandleRewardStageStartLightning(BaseEvent evt) {
		float displayTime = .6f;
		castEffectsContainer.transform.localPosition = new Vector3((positioner.flipped ? -1.0f : 1.4f), 0.1f, 0.0f);
		
		EventManager.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.CAST_EFFECT_STARTED, null));

		InGameEvent _currentEnemy = EnemyManager.Instance.currentEnemy;
		// A missing enemy, or one already readyToEnd, gets no bolt, but the next-brick strike
		// happens regardless.
		if(_currentEnemy != null && !_currentEnemy.readyToEnd)
		{
			_CreateLightning(_currentEnemy.gameObject, _currentEnemy.enemyPosition, displayTime);
		}

		Camera guiCamera = SceneManager.Instance.GetComponent<Camera>("GuiCamera");
		// The container's position goes through screen space from the GUI camera to the main
		// camera's world, so the bolt ends where the container appears on screen.
		Vector3 nextBrickPosition = guiCamera.WorldToScreenPoint(_nextBrickContainer.transform.position);
		nextBrickPosition = _mainCamera.ScreenToWorldPoint(nextBrickPosition);
		_CreateLightning(_nextBrickContainer, nextBrickPosition, displayTime);

		// Undo and reward casts dispatch completion on a timer and never touch the three done
		// flags.
		Invoke("_CastEffectComplete", displayTime);
	}

	private void _CastEffectComplete() {
		EventManager.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.CAST_EFFECT_COMPLETE, null));
	}
	
	/// <summary>
	/// Draws a thick main bolt plus a thinner secondary bolt with a wider range from the container
	/// to targetPos. These are not added to _lightningObjects, so neither Update nor
	/// _RemoveLightnings touches them; they get a displayTime instead. targetObj is only checked
	/// for null, and the end point comes from targetPos.
	/// </summary>
	private void _CreateLightning(GameObject targetObj, Vector3 targetPos, float displayTime = 0.5f) {
		if(targetObj != null)
		{
			// Draw main lightning
			GameObject mainLightningObj = ResourceManager.Instance.InstantiateByName("LIGHTNING", new Vector3(0.0f, 0.0f, 6.0f));
			Lightning mainLightning = mainLightningObj.GetComponent<Lightning>();

			mainLightning.segments = 10;
			mainLightning.startWidth = 0.4f;
			mainLightning.endWidth = 0.4f;
			mainLightning.range = .6f;
			mainLightning.isMain = true;
			mainLightning.displayTime = displayTime;

			// Create secondary lightning
			GameObject secondaryLightningObj = ResourceManager.Instance.InstantiateByName("LIGHTNING", new Vector3(0.0f, 0.0f, 6.0f));
			Lightning secondaryLightning = secondaryLightningObj.GetComponent<Lightning>();

			secondaryLightning.segments = 10;
			secondaryLightning.startWidth = 0.2f;
			secondaryLightning.endWidth = 0.2f;
			secondaryLightning.range = .7f;
			secondaryLightning.isMain = false;
			secondaryLightning.displayTime = displayTime;

			mainLightning.start = castEffectsContainer.transform.position;
			mainLightning.end = targetPos;
			
			secondaryLightning.start = castEffectsContainer.transform.position;
			secondaryLightning.end = targetPos;
		}
	}
	
	/// <summary>
	/// Re-aims each tracked bolt every frame so the bolts follow the container if the character
	/// moves.
	/// </summary>
	private void Update()
	{
		int index = 0;
		foreach (GameObject lightningObj in _lightningObjects) {
			if(lightningObj != null)
			{
				Lightning lightning = lightningObj.GetComponent<Lightning>();
				Vector3 lightningEnd = castEffectsContainer.transform.position;
				lightningEnd.y += _LIGHTNING_HEIGHT;
				
				// Space lightnings into evenly distributed columns
				if(_lightningObjects.Count > 2)
				{
					// index/2 and Count/2 are integer divisions, so a pair shares a column. With 6
					// objects, the divisor is 6/2-1 = 2, and indexes 0–5 get x offsets -7.5, -7.5,
					// 0, 0, +7.5, +7.5. With 2 objects this branch is skipped and the pair goes
					// straight up.
					lightningEnd.x += -(_LIGHTNING_WIDTH / 2) + (index / 2) * (_LIGHTNING_WIDTH / ((_lightningObjects.Count / 2) - 1));
				}
				
				lightning.start = castEffectsContainer.transform.position;
				lightning.end = lightningEnd;
			}
			++index;
		}
	}
	
	/// <summary>
	/// Level 0 shows the rays only and level 1 adds a blast. Level 2 adds one sky pair. Level 3 and
	/// above darken the sky, add clouds in high quality, and set three pairs, replacing the count
	/// from level 2.
	/// </summary>
	private void _CreateLightning()
	{
		int currentSecondaryLightnings = 0;
		
		// Enable rays for this effect
		rays.SetActive(true);
		
		// Create deep blast animation if powerup level is 1 or greater
		if(_powerUpLevel >= 1)
		{
			ResourceManager.Instance.InstantiateByName("CAST_BLAST_EFFECT", castEffectsContainer.transform.position, castEffectsContainer);
		}
		
		// Render second lightning, for powerup levels 2 or greater
		if(_powerUpLevel >= 2)
		{
			++currentSecondaryLightnings;
		}
		
		// Draw dark sky and cloud animations, and render three lightnings, for powerup levels 3 or greater
		if(_powerUpLevel >= 3)
		{
			if(VarManager.Instance.GetVar<bool>("HIGH_QUALITY"))
			{
				// Clouds are only requested in high quality; otherwise cloudsDone stays true, so
				// completion does not wait for DARK_CLOUDS_DONE.
				cloudsDone = false;
				
				EventManager.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.DARK_CLOUDS, null));
			}
			
			gradientDone = false;
			
			EventManager.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.DARK_SKY, null));
			currentSecondaryLightnings = 3;
		}
		
		// Render lightnings from character into the sky
		if(currentSecondaryLightnings > 0)
		{
			for(int i = 0; i < currentSecondaryLightnings; ++i)
			{
				// Draw main lightning
				GameObject mainLightningObj = ResourceManager.Instance.InstantiateByName("LIGHTNING", new Vector3(0.0f, 0.0f, 6.0f));
				Lightning mainLightning = mainLightningObj.GetComponent<Lightning>();
				
				mainLightning.segments = 25;
				mainLightning.startWidth = 0.2f;
				mainLightning.endWidth = 0.8f;
				mainLightning.range = .6f;
				mainLightning.isMain = true;
				
				// Create secondary lightning
				GameObject secondaryLightningObj = ResourceManager.Instance.InstantiateByName("LIGHTNING", new Vector3(0.0f, 0.0f, 6.0f));
				Lightning secondaryLightning = secondaryLightningObj.GetComponent<Lightning>();
				
				secondaryLightning.segments = 25;
				secondaryLightning.startWidth = 0.1f;
				secondaryLightning.endWidth = 0.2f;
				secondaryLightning.range = .7f;
				secondaryLightning.isMain = false;
				
				mainLightning.start = castEffectsContainer.transform.position;
				secondaryLightning.start = castEffectsContainer.transform.position;
				
				Vector3 mainLightningEnd = castEffectsContainer.transform.position;
				mainLightningEnd.y += _LIGHTNING_HEIGHT;
				
				// Space lightnings into evenly distributed columns
				if(currentSecondaryLightnings > 1)
				{
					// Same column formula as Update, with i as the column: three columns give
					// offsets -7.5, 0 and +7.5.
					mainLightningEnd.x += -(_LIGHTNING_WIDTH / 2) + i * (_LIGHTNING_WIDTH / (currentSecondaryLightnings - 1));
				}
				
				mainLightning.end = mainLightningEnd;
				secondaryLightning.end = mainLightningEnd;
				
				_lightningObjects.Add(mainLightningObj);
				_lightningObjects.Add(secondaryLightningObj);
			}
		}
		
		// Below level 3 the other two flags stay true, so CAST_EFFECT_COMPLETE fires straight from
		// _EffectDone 0.5 s later.
		lightningDone = false;
		Invoke("_EffectDone", 0.5f);
	}
		
	protected void _EffectDone() {
		// Disable rays
		rays.SetActive(false);
		_RemoveLightnings();
		
		lightningDone = true;
		_CheckEffectsDone();
	}

	private void _RemoveLightnings() {
		// The list is null only before Start has run. It is replaced after destroying, so
		// destroyed entries are never reused.
		if(_lightningObjects != null) {
			foreach(GameObject lightning in _lightningObjects) {
				if(lightning != null) {
					GameObject.Destroy(lightning);
				}
			}

			_lightningObjects = new ArrayList();
		}
	}

	private void _HandleSkyGradientDone(BaseEvent evt) {
		gradientDone = true;
		_CheckEffectsDone();
	}
	
	private void _HandleCloudsDone(BaseEvent evt) {
		cloudsDone = true;
		_CheckEffectsDone();
	}
	
	private void _CheckEffectsDone() {
		
		Debug.Log("_CheckEffectsDone "+cloudsDone+" "+gradientDone+" "+lightningDone);
		if(cloudsDone && gradientDone && lightningDone) {
			EventManager.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.CAST_EFFECT_COMPLETE, null));
		}
	}
}
