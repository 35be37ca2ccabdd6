/*
 * Scales a shake by how far the current brick sits above the tower height. The effect ends itself
 * as soon as the manager's current brick changes or becomes null. The base amount is saved at
 * start and restored on stop, so every update scales from the same base and never from an
 * already-scaled value.
 */
using UnityEngine;

public class BrickDistanceShaker : Shaker
{
	#region Constants

	protected const float MAX_DISTANCE = 10;

	#endregion

	#region Private members

	private Vector2 _initialShakeAmount = Vector2.zero;
	protected float _distance;
	private Brick currentBrick = null;
    #endregion

    #region Effect implementation

	public override void StartEffect(BaseEvent evt)
	{
		base.StartEffect(evt);

		_initialShakeAmount = _shakeAmount;
		currentBrick = BrickManager.Instance.currentBrick;
	}

	public override void StopEffect()
	{
		base.StopEffect();

		_shakeAmount = _initialShakeAmount;
	}

	public override void UpdateEffect()
	{
		if(BrickManager.Instance.currentBrick == null || BrickManager.Instance.currentBrick != currentBrick)
		{
			StopEffect();
			
			OnEffectCompleted();
			
			return;
		}
		
		float currentBrickY = BrickManager.Instance.currentBrick.transform.position.y;
		
		float currentTowerHeight = VarManager.Instance.GetVar<float>("Height");

		_distance = currentBrickY - currentTowerHeight;

		if(_distance < 4f)
		{
			_distance = 4f;
		}
		else if (_distance > MAX_DISTANCE)
		{
			_distance = MAX_DISTANCE;
		}

		// Because the distance is clamped to 4..10, the amount runs from 40% to 100% of the saved
		// base. For example, a brick 7 units above the tower shakes at 7/10 = 70%.
		_shakeAmount = _distance / MAX_DISTANCE * _initialShakeAmount;

		base.UpdateEffect();
	}

	#endregion
}
