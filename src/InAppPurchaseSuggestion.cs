/// <summary>
/// A suggestion that sells a store product.
/// </summary>
public class InAppPurchaseSuggestion : ShopItemSuggestion
{
	public InAppPurchaseSuggestion(InAppPurchase inAppPurchaseIn, ObjectiveTarget[] targets) : base(inAppPurchaseIn, targets)
	{
	}

	public InAppPurchase inAppPurchase
	{
		// A direct cast, so it throws InvalidCastException if shopItem holds anything other than
		// an InAppPurchase.
		get { return (InAppPurchase)shopItem; }
	}

	public string buyButtonText
	{
		// Both texts are looked up by id on each read, so they follow whichever language is loaded
		// at the time.
		get { return Singleton<LanguageManager>.Instance.GetById("SUGGESTION_BUY_IAP"); }
	}

	public string boughtText
	{
		get { return Singleton<LanguageManager>.Instance.GetById("PURCHASED"); }
	}
}
