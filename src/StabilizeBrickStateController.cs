using UnityEngine;

/// <summary>
/// A stabilized brick is held still: once its delay has passed it turns to stone, and from then on
/// physics no longer moves it once it has landed (Brick keeps a STABILIZE brick kinematic).
/// </summary>
public class StabilizeBrickStateController : BrickStateController
{
	protected override string _hitAnimation
	{
		get { return "freeze"; }
	}

	public override void Enable(string prevStateName, object data = null)
	{
		base.Enable(prevStateName, data);
		StabilizeBrickStateData stabilizeData = _stateData as StabilizeBrickStateData;
		Invoke("_TurnToStone", stabilizeData != null ? stabilizeData.delay : 0);
	}

	public override void Disable(string prevStateName)
	{
		base.Disable(prevStateName);
		CancelInvoke("_TurnToStone");
	}

	private void _TurnToStone()
	{
		if (_brick.collided && _brick.rigidbody != null)
		{
			_brick.rigidbody.isKinematic = true;
		}
		_PlayAnimation("freeze");
	}
}
