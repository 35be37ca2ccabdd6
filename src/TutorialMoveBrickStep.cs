/*
 * Panel step that ends by closing its panel once the player has moved the current brick both left
 * and right while the panel is open.
 */
using UnityEngine;

public class TutorialMoveBrickStep : TutorialPanelStep {
	
	private const float _MOVEMENT_THRESHOLD = 0.1f;
	private Brick _brick;
	private float _currentX;
	private bool _done = false;
	private bool _movedLeft = false;
	private bool _movedRight = false;
	
	public TutorialMoveBrickStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		
		_done = false;
		_movedLeft = false;
		_movedRight = false;
		
		_brick = Singleton<BrickManager>.Instance.currentBrick;
	}
	
	protected override void _OnPanelOpen()
	{
		base._OnPanelOpen();
		_brick.controllableWhileFloating = true;
		_currentX = _brick.transform.position.x;
	}
	
	public override void UpdateStep() {
		if(!_open) {
			// Actual step has not yet started
			return;
		}
		
		// Change is measured per update, not from a start point, so only frames that move more
		// than 0.1 count: x going from 2.0 to 1.85 gives -0.15 and marks left, but several 0.05
		// nudges never do.
		float deltaX = _brick.transform.position.x - _currentX;
		
		if(!_movedLeft && deltaX < -_MOVEMENT_THRESHOLD) {
			_movedLeft = true;
		} else if(!_movedRight && deltaX > _MOVEMENT_THRESHOLD) {
			_movedRight = true;
		}
		
		_currentX = _brick.transform.position.x;
		
		if(!_done && _movedLeft && _movedRight) {
			_done = true;
			base.Continue();
		}
	}
	
	public override void Continue ()
	{
		// Handled in update
	}
}
