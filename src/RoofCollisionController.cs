using UnityEngine;

/// <summary>
/// The roof has no room for sliding along the tower: it settles on the first thing it is moved
/// into, from any side.
/// </summary>
public class RoofCollisionController : BrickCollisionController
{
	protected override bool _IsCollisionMove(Vector3 move)
	{
		return true;
	}
}
