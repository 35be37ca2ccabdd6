using UnityEngine;

/// <summary>
/// A magic the player picks up from a floating power-up and casts with mana. The id is also the var
/// that holds its upgrade level (below 0 while locked). Execute casts it, or returns false while it
/// cannot be cast yet, and Completed fires once its work is done.
/// </summary>
public class PowerUp
{
	public const string _BUTTON = "_BUTTON";

	public delegate void PowerUpEventHandler(PowerUp powerUp);
	public event PowerUpEventHandler Completed;
	public event PowerUpEventHandler AvailabilityChanged;

	public Vector3 pickupPosition;

	private string _id;
	private bool _instant;
	private int _spawnProbabilityWeight;

	public PowerUp(string idIn, bool instantIn = false, int spawnProbabilityWeightIn = 1)
	{
		_id = idIn;
		_instant = instantIn;
		_spawnProbabilityWeight = spawnProbabilityWeightIn;
	}

	public string id
	{
		get { return _id; }
	}

	/// <summary>
	/// An instant power-up works when picked up, without a button or mana.
	/// </summary>
	public bool instant
	{
		get { return _instant; }
	}

	public int spawnProbabilityWeight
	{
		get { return _spawnProbabilityWeight; }
	}

	public int level
	{
		get { return Singleton<VarManager>.Instance.GetVar<int>(_id); }
	}

	public virtual bool isAvailable
	{
		get { return true; }
	}

	public virtual void Enable()
	{
	}

	public virtual void Disable()
	{
	}

	public virtual void Cleanup()
	{
	}

	public virtual void OnDestroy()
	{
	}

	public bool Execute()
	{
		if (!_CanExecute())
		{
			return false;
		}
		if (level > Singleton<VarManager>.Instance.GetVar<int>("MaxPowerupLevelUsed"))
		{
			Singleton<VarManager>.Instance.SetVar<int>("MaxPowerupLevelUsed", level);
		}
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_USED, _id));
		_Execute();
		return true;
	}

	protected virtual bool _CanExecute()
	{
		return true;
	}

	/// <summary>
	/// The power-up's work; it must end with _Complete.
	/// </summary>
	protected virtual void _Execute()
	{
		_Complete();
	}

	protected void _Complete()
	{
		if (Completed != null)
		{
			Completed(this);
		}
	}

	protected void _ChangeAvailability()
	{
		if (AvailabilityChanged != null)
		{
			AvailabilityChanged(this);
		}
	}
}
