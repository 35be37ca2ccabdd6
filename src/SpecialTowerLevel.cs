/*
 * Base component for special levels: enter, play the opening, report its end through
 * OnAnimationEnd, then exit.
 */
using UnityEngine;

public abstract class SpecialTowerLevel : MonoBehaviour
{
	public delegate void SpecialTLEvent();
	public event SpecialTLEvent OnAnimationEnd;

	protected void _AnimationEnd()

	{
		if (OnAnimationEnd != null)
		{
			OnAnimationEnd();
		}
	}

	public abstract void PlayStartAnimation();
	public abstract void EnterState(int currentTowerLevel);
	public abstract void ExitState();
}
