/// <summary>
/// A house the tower is built on, equipped through the SelectedHouse var. Each world brings its own
/// house, so houses cost nothing.
/// </summary>
public class House : SelectableShopItem
{
	public House(string houseName) : base(houseName, 0, "SelectedHouse", "HouseShopItem")
	{
	}
}
