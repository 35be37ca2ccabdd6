using UnityEngine;

/// <summary>
/// A brick turned to ice by the ice wizard: it shines while it is ice and lands with the frozen
/// clip.
/// </summary>
public class IceBrickStateController : BrickStateController
{
	protected override string _hitAnimation
	{
		get { return "hitFrozen"; }
	}
}
