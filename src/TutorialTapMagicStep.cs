/*
 * Panel step that floats the powerup named by powerUpName and closes its panel once the player
 * collects it. Whenever the powerup despawns without being collected, a new one is spawned, so it
 * keeps coming back.
 */
using UnityEngine;

public class TutorialTapMagicStep : TutorialPanelStep {
	
	private GameObject _floatingPowerup;
	public string powerUpName;
	
	public TutorialTapMagicStep():base() {
	}
	
	public override void StartStep() {
		// Listeners are added before the first spawn and before the panel is built, so any despawn
		// or pickup after this point reaches the handlers.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.POWERUP_DESPAWNED, _HandlePerkDespawned);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.POWERUP_ACQUIRED, _HandlePerkAquired);
		
		_SpawnPerk();
		base.StartStep();
	}
	
	public override void CleanUp ()
	{
		base.CleanUp ();
		if(_floatingPowerup != null) {
			Destroy(_floatingPowerup);
		}
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.POWERUP_DESPAWNED, _HandlePerkDespawned);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.POWERUP_ACQUIRED, _HandlePerkAquired);
		}
	}
	
	private void _HandlePerkAquired(BaseEvent evt) {
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.POWERUP_ACQUIRED, _HandlePerkAquired);
		base.Continue();
	}

	
	private void _HandlePerkDespawned(BaseEvent evt) {
		_SpawnPerk();
	}
	
	private void _SpawnPerk() {
		_floatingPowerup = Singleton<PowerUpManager>.Instance.SpawnFloatingPowerup(Singleton<PowerUpManager>.Instance.GetPowerUpById(powerUpName));
		// Holds only the latest spawn, which is the one CleanUp destroys.
		_floatingPowerup.GetComponent<FloatingPowerUp>().baseY = 9;
	}
	
	public override void Continue ()
	{
		// Handled by event
	}
}
