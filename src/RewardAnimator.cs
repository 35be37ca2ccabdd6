/*
 * Plays the reward-stage sequence. On REWARD_STAGE_ENTER it pauses brick spawning and physics, and
 * one second later starts the lightning and zaps the current enemy. On END_LIGHTNING it sends the
 * animation start and end events and resumes. The END_LIGHTNING listener is added on each entry
 * and removed when it fires, so each entry handles one END_LIGHTNING.
 */
using UnityEngine;

public class RewardAnimator : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleStageEnter);
	}
	
	void OnDestroy() {
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleStageEnter);
		}
	}
	
	void _HandleStageEnter(BaseEvent evt) {
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_LIGHTNING, _HandleEndLightning);
		
		_PauseGame();
		
		// The one-second delay comes before the lightning event and the enemy zap.
		Invoke("_PlayLightning", 1f);
	}
	
	void _PlayLightning() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_START_LIGHTNING, null));
		if(Singleton<EnemyManager>.Instance.currentEnemy != null) {
			Singleton<EnemyManager>.Instance.currentEnemy.Zapped();
		}
	}
	
	void _HandleEndLightning(BaseEvent evt) {
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_ANIM_START, null));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_LIGHTNING, _HandleEndLightning);
		}
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_ANIM_END, null));
		
		_ResumeGame();
	}
	
	/// <summary>
	/// Marks the current brick as floating and sets PHYSICS_PAUSED; _ResumeGame reverses both and
	/// resumes spawning.
	/// </summary>
	void _PauseGame() {
		Singleton<BrickManager>.Instance.PauseSpawn();
		if(Singleton<BrickManager>.Instance.currentBrick != null) {
			Singleton<BrickManager>.Instance.currentBrick.floating = true;
		}
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", true);
	}
	
	void _ResumeGame() {
		Singleton<BrickManager>.Instance.ResumeSpawn();
		if(Singleton<BrickManager>.Instance.currentBrick != null) {
			Singleton<BrickManager>.Instance.currentBrick.floating = false;
		}
		Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", false);
	}
}
