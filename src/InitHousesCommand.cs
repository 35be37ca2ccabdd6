/// <summary>
/// Registers the houses, one per world and the Christmas one, and selects the first if none is
/// selected yet.
/// </summary>
public class InitHousesCommand : AbstractCommand
{
	public InitHousesCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		Singleton<HouseManager>.Instance.RegisterHouse(new House(HouseName.BUNGALOW));
		Singleton<HouseManager>.Instance.RegisterHouse(new House(HouseName.CASTLE));
		Singleton<HouseManager>.Instance.RegisterHouse(new House(HouseName.POT_OF_GOLD));
		Singleton<HouseManager>.Instance.RegisterHouse(new House(HouseName.RUINS));
		Singleton<HouseManager>.Instance.RegisterHouse(new House(HouseName.MINISTRY));
		Singleton<HouseManager>.Instance.RegisterHouse(new House(HouseName.CLOUD_CASTLE));
		Singleton<HouseManager>.Instance.RegisterHouse(new House(HouseName.CHRISTMAS));
		Singleton<HouseManager>.Instance.Init();
	}
}
