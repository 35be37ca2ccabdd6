/*
 * Chooses character animations in response to game events and taps. It plays them through a
 * CharacterAnimationController added at runtime and returns to idle when a clip completes. While a
 * spell or action is being cast, all other requests are ignored until a timer or the lightning end
 * event clears the flag. An animation event on the outfit clip triggers a one-time swoosh sprite
 * effect for each play.
 */
using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
	#region Constants

	/// <summary>
	/// The action animation plays on every fifth spawned brick.
	/// </summary>
	private const int _ANIMATION_TRIGGER_BRICK_COUNT = 5;

	#endregion

	#region Members

	private int _brickCounter;
	private GameObject _swooshEffectObject;
	private CharacterAnimationController _animationController;
	/// <summary>
	/// While true, _PlayCharacterAnimation drops every request, so the cast and action clips cannot
	/// be interrupted.
	/// </summary>
	private bool _castingSpell;
	/// <summary>
	/// Holds the last requested animation; requests for the same name are ignored until idle resets
	/// it.
	/// </summary>
	private string _currentAnimation = "idle";

	#endregion

	#region MonoBehaviour methods

	private void Start()
	{
		// Get sprite animator from child animation object.
		_animationController = gameObject.AddComponent<CharacterAnimationController>();
		_swooshEffectObject = WBTools.FindChildByName(gameObject, "Swoosh");
		
		// Set up event listeners.
		_brickCounter = 0;

		// Add game action listeners.
		EventManager.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
		EventManager.Instance.AddEventListener(GameEvent.POWERUP_ACQUIRED, _HandlePowerUpAcquired);
		EventManager.Instance.AddEventListener(GameEvent.POWERUP_USED, _HandlePerkUsed);
		EventManager.Instance.AddEventListener(GameEvent.UNDO_USED, _HandleUndoUsed);
		EventManager.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleRewardStageEnter);
		EventManager.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		EventManager.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);

		// Play idle animation by default.
		_PlayCharacterAnimation(_currentAnimation);
	}

	private void OnDestroy()
	{
		if(EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
			EventManager.Instance.RemoveEventListener(GameEvent.POWERUP_ACQUIRED, _HandlePowerUpAcquired);
			EventManager.Instance.RemoveEventListener(GameEvent.POWERUP_USED, _HandlePerkUsed);
			EventManager.Instance.RemoveEventListener(GameEvent.UNDO_USED, _HandleUndoUsed);
			EventManager.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleRewardStageEnter);
			EventManager.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
			EventManager.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);
		}

		if(_animationController != null)
		{
			_animationController.AnimationCompleted -= _HandleAnimationCompleted;
		}
	}

	#endregion

	#region Character animation handlers

	public void Wave()
	{
		// Play this animation at any time.
		_PlayCharacterAnimation("waving");
	}

	public void Action()
	{
		// Play 'action' animation at any time.
		_PlayCharacterAnimation("action");
	}

	public void CloudPoint()
	{
		// Play a point animation
		GameObject cloudPoint = gameObject.transform.FindChild("CloudPoint").gameObject;
		if(cloudPoint != null)
		{
			cloudPoint.GetComponent<CloudPointAnime>().Play();
		}
	}

	#endregion

	#region Event handlers

	private void OnTap(TapGesture gesture)
	{
		// Button has been tapped. Play "action" animation. Provide different event name.
		_PlayCharacterAnimation("waving", true, true, "HELLO");
	}

	private void _HandleCheckpointReached(BaseEvent evt)
	{
		_PlayCharacterAnimation("waving");
	}

	private void _HandlePowerUpAcquired(BaseEvent evt)
	{
		_PlayCharacterAnimation("waving");
	}

	private void _HandlePerkUsed(BaseEvent evt)
	{
		// Without return to idle, only the timed _HandleCastDone brings the character back to
		// idle, after 1 second.
		_PlayCharacterAnimation("cast", false);
		_castingSpell = true;
		
		Invoke("_HandleCastDone", 1f);
	}

	private void _HandleUndoUsed(BaseEvent evt)
	{
		_PlayCharacterAnimation("action", false);
		_castingSpell = true;
		
		// The action clip is held for 0.6 seconds before returning to idle.
		Invoke("_HandleCastDone", 0.6f);
	}

	private void _HandleRewardStageEnter(BaseEvent evt)
	{
		_PlayCharacterAnimation("action", false);
		_castingSpell = true;

		// The listener is added once per reward stage and removes itself in _HandleEndLightning.
		EventManager.Instance.AddEventListener(GameEvent.END_LIGHTNING, _HandleEndLightning);
	}

	private void _HandleEndLightning(BaseEvent evt)
	{
		if(EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.END_LIGHTNING, _HandleEndLightning);
		}

		_castingSpell = false;
		// Idle is played directly and never checks the casting flag, so this works even though the
		// flag was just cleared.
		_HandleAnimationCompleted();
	}
	
	private void _HandleCastDone()
	{
		_castingSpell = false;
		_HandleAnimationCompleted();
		
		// add score for casting
		ScoreManager.Instance.AddScoreForMagicCast();
	}

	private void _HandleBrickSpawned(BaseEvent evt)
	{
		_brickCounter++;
		
		// For example, spawns 1 to 4 only increment the counter; the fifth resets it to 0 and
		// requests "action". The request is dropped if a cast is running.
		if(_brickCounter >= _ANIMATION_TRIGGER_BRICK_COUNT)
		{
			_brickCounter = 0;
			_PlayCharacterAnimation("action");
		}
	}

	private void _HandleEndGame(BaseEvent evt)
	{
		_PlayCharacterAnimation("idle");
	}

	#endregion

	#region Private methods

	private void _PlayCharacterAnimation(string animationName, bool returnToIdle = true, 
	                                     bool playWhenAlreadyPlaying = true, string overrideEventName = null)
	{
		if (_castingSpell) return;

		// The name is stored before the controller null check, so a failed play still blocks a
		// repeat of the same name.
		if(_currentAnimation == animationName) return;
		_currentAnimation = animationName;

		string animationEventName = animationName;

		if(overrideEventName != null)
		{
			animationEventName = overrideEventName;
		}

		if(_animationController == null)
		{
			Debug.LogWarning("AnimationController is null!");
			return;
		}

		EventManager.Instance.DispatchEvent(new CharacterEvent(CharacterEvent.ANIMATION, animationEventName));
		
		tk2dSpriteAnimator animator = _animationController.outfitObject.GetComponent<tk2dSpriteAnimator>();
		// Reassigned on every play so the swoosh fires on the outfit clip's first animation event;
		// the handler clears itself.
		animator.AnimationEventTriggered = HandleAnimationEvent;

		if (returnToIdle) 
		{
			// Registers the return to idle for this play; removing the handler keeps a
			// non-returning clip from being cut off by idle.
			_animationController.AnimationCompleted += _HandleAnimationCompleted;
		} 
		else
		{
			_animationController.AnimationCompleted -= _HandleAnimationCompleted;
		}
		_animationController.Play(animationName);
	}

	private void _HandleAnimationCompleted()
	{
		// Animation has ended. Return to the idle state.
		_animationController.AnimationCompleted -= _HandleAnimationCompleted;
		// The name is reset to idle so that later requests for the previous animation are accepted
		// again.
		_animationController.Play("idle");
		_currentAnimation = "idle";
	}

	private void _PlayCharacterSwoosh()
	{
		// The swoosh object is visible only while its clip plays and is hidden again in the
		// completion handler.
		_swooshEffectObject.SetActive(true);

		tk2dSpriteAnimator swooshAnimator = _swooshEffectObject.GetComponent<tk2dSpriteAnimator>();
		swooshAnimator.AnimationCompleted = _HandleSwooshAnimationCompleted;

		// Play effect.
		swooshAnimator.Play();
	}

	void HandleAnimationEvent(tk2dSpriteAnimator spriteAnimator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		// Clearing the callback limits the swoosh to one per play, even if the clip has several
		// event frames.
		spriteAnimator.AnimationEventTriggered = null;
		_PlayCharacterSwoosh();
	}
	
	private void _HandleSwooshAnimationCompleted(tk2dSpriteAnimator spriteAnimator, tk2dSpriteAnimationClip spriteAnimationClip)
	{
		spriteAnimator.AnimationCompleted = null;
		_swooshEffectObject.SetActive(false);
	}

	#endregion
}
