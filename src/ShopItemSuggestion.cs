/// <summary>
/// A suggestion that offers a shop item; its id is "SUGGESTION_" plus the item's varName and its
/// name the item's name.
/// </summary>
public class ShopItemSuggestion : Suggestion
{
	private ShopItem _shopItem;

	public ShopItemSuggestion(ShopItem shopItemIn, ObjectiveTarget[] targets) : base("SUGGESTION_" + shopItemIn.varName, targets)
	{
		_shopItem = shopItemIn;
	}

	public ShopItem shopItem
	{
		get { return _shopItem; }
	}

	public override string name
	{
		get { return _shopItem.itemName; }
	}
}
