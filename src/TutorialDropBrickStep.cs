/*
 * Tutorial step that shows a panel with brick spawning paused, lets the current brick start
 * falling once the panel opens, and closes the panel only when that fall begins: at once if the
 * brick is already moving down, otherwise on the MOVE_DOWN_STARTED event.
 */
using UnityEngine;

public class TutorialDropBrickStep : TutorialPanelStep {
	
	private bool _done = false;
	
	public TutorialDropBrickStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		
		Singleton<BrickManager>.Instance.PauseSpawn();
	}
	
	protected override void _OnPanelOpen()
	{
		base._OnPanelOpen();
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		if(brick.moveDown)
		{
			// Move already started
			_HandleMoveDownStarted();
			
		} else {
			// Wait for move to start
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.MOVE_DOWN_STARTED, _HandleMoveDownStarted);
		}
		
		brick.allowMoveDown = true;
	}
	
	public override void CleanUp (){
		base.CleanUp ();
		
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.MOVE_DOWN_STARTED, _HandleMoveDownStarted);
		}
		
	}
	
	/// <summary>
	/// The default null argument lets this method serve both as an event listener and as a direct
	/// call from _OnPanelOpen.
	/// </summary>
	private void _HandleMoveDownStarted(BaseEvent evt=null) {
		Singleton<BrickManager>.Instance.currentBrick.floating = false;
		base.Continue();
	}
	
	/// <summary>
	/// An outside Continue is ignored, so the panel closes only from _HandleMoveDownStarted through
	/// base.Continue.
	/// </summary>
	public override void Continue ()
	{
		// Do nothing
	}
}
