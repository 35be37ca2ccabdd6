/// <summary>
/// A suggestion that sells a shop item for coins.
/// </summary>
public class BuyableShopItemSuggestion : ShopItemSuggestion
{
	/// <summary>
	/// Only a BuyableShopItem can be passed in here.
	/// </summary>
	public BuyableShopItemSuggestion(BuyableShopItem buyableShopItemIn, ObjectiveTarget[] targets) : base(buyableShopItemIn, targets)
	{
	}

	public BuyableShopItem buyableShopItem
	{
		// The cast throws if shopItem is not a BuyableShopItem.
		get { return (BuyableShopItem)shopItem; }
	}

	public string buyButtonText
	{
		get { return _GetBuyButtonText(); }
	}

	public string boughtText
	{
		get { return Singleton<LanguageManager>.Instance.GetById("PURCHASED"); }
	}

	/// <summary>
	/// buyButtonText reads through this method, so a subclass can change the buy label while
	/// boughtText stays the same.
	/// </summary>
	protected virtual string _GetBuyButtonText()
	{
		return Singleton<LanguageManager>.Instance.GetById("SUGGESTION_BUY");
	}
}
