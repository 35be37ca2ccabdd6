using UnityEngine;

/// <summary>
/// Base for a brick's states: it plays the state's landing clip and pays the state's coins on the
/// brick's first collision, and tells the brick when entering the state is done.
/// </summary>
public class BrickStateController : StateController
{
	public delegate void BrickStateControllerEventHandler();
	public event BrickStateControllerEventHandler StateEnableCompleted;

	/// <summary>
	/// The brick's shine, shown while in this state; only the golden and ice states are given one.
	/// </summary>
	[HideInInspector]
	public GameObject shine;

	protected BrickStateData _stateData;

	protected Brick _brick
	{
		get { return _stateFlowController as Brick; }
	}

	/// <summary>
	/// Coin objects the brick pays when it lands in this state.
	/// </summary>
	public virtual int coinsWorth
	{
		get { return 0; }
	}

	/// <summary>
	/// Clip the brick's animator plays when it lands in this state.
	/// </summary>
	protected virtual string _hitAnimation
	{
		get { return "hit"; }
	}

	public override void Enable(string prevStateName, object data = null)
	{
		if (shine != null)
		{
			shine.SetActive(true);
		}
		base.Enable(prevStateName, data);
		_stateData = data as BrickStateData;
		_EnableCompleted();
	}

	public override void Disable(string prevStateName)
	{
		base.Disable(prevStateName);
		if (shine != null)
		{
			shine.SetActive(false);
		}
	}

	protected void _EnableCompleted()
	{
		if (StateEnableCompleted != null)
		{
			StateEnableCompleted();
		}
	}

	/// <summary>
	/// brickCollider is null when the brick is placed without touching anything.
	/// </summary>
	public virtual void HandleCollision(BrickCollider brickCollider)
	{
		_PlayAnimation(_hitAnimation);
		if (coinsWorth > 0)
		{
			_brick.AddCoins(coinsWorth);
		}
	}

	public virtual void MakePhysical()
	{
	}

	protected void _PlayAnimation(string clipName)
	{
		tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
		if (animator != null && animator.GetClipByName(clipName) != null)
		{
			animator.Play(clipName);
		}
	}
}
