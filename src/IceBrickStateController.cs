using UnityEngine;

/// <summary>
/// A brick turned to ice by the ice wizard: it shines while it is ice and lands with the frozen
/// clip.
/// </summary>
public class IceBrickStateController : BrickStateController
{
	[HideInInspector]
	public GameObject shine;

	protected override string _hitAnimation
	{
		get { return "hitFrozen"; }
	}

	public override void Enable(string prevStateName, object data = null)
	{
		if (shine != null)
		{
			shine.SetActive(true);
		}
		base.Enable(prevStateName, data);
	}

	public override void Disable(string prevStateName)
	{
		base.Disable(prevStateName);
		if (shine != null)
		{
			shine.SetActive(false);
		}
	}
}
