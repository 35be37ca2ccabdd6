/// <summary>
/// Instant power-up that gives one mana back; it is offered while mana is below its maximum, and
/// always when the player has none left.
/// </summary>
public class ExtraManaPowerup : PowerUp
{
	public ExtraManaPowerup() : base("INSTANT_EXTRA_MANA", true)
	{
	}

	public override bool isAvailable
	{
		get { return Singleton<VarManager>.Instance.GetVar<int>("Mana") < Singleton<VarManager>.Instance.GetVar<int>("MaxMana"); }
	}

	protected override void _Execute()
	{
		Singleton<VarManager>.Instance.AddToVar<int>("Mana", 1);
		Singleton<EventManager>.Instance.DispatchEvent(new PowerUpEvent(PowerUpEvent.EXTRA_MANA, pickupPosition));
		_ChangeAvailability();
		_Complete();
	}
}
