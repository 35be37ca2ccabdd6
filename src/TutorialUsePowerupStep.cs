/*
 * Panel step that points a looping hand at the powerup buttons and closes its panel on the first
 * POWERUP_USED event. When no buttons are available, it skips the wait and closes at once.
 */
using UnityEngine;

public class TutorialUsePowerupStep : TutorialPanelStep {
	
	public TutorialHandAnimator _handAnim;
	
	public TutorialUsePowerupStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		
		if(Singleton<PowerUpManager>.Instance.powerUpButtonsAvailable) {
			_handAnim = Singleton<ResourceManager>.Instance.InstantiateByName("TUTORIAL_HAND", Vector3.zero, Singleton<SceneManager>.Instance.GetObject("PowerupButtons")).GetComponent<TutorialHandAnimator>();
			_handAnim.transform.localPosition = new Vector3(95, -120);
			_handAnim.SetLeft();
			_handAnim.Play();
			
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.POWERUP_USED, _HandlePowerupUsed);
		} else {
			// The handler ignores its argument, so calling it directly with null simply closes the
			// panel.
			_HandlePowerupUsed(null);
		}
		
	}
	
	public override void CleanUp ()
	{
		base.CleanUp ();
		
		if(_handAnim != null) {
			Destroy(_handAnim.gameObject);
		}
		
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.POWERUP_USED, _HandlePowerupUsed);
		}
		
	}
	
	/// <summary>
	/// Runs once: it removes its own listener before closing the panel.
	/// </summary>
	private void _HandlePowerupUsed(BaseEvent evt) {
		if(_handAnim != null) {
			Destroy(_handAnim.gameObject);
		}
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.POWERUP_USED, _HandlePowerupUsed);
		base.Continue();
	}
	
	public override void Continue ()
	{
		// Do nothing
	}
}
