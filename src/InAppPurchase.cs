/// <summary>
/// A store product sold in the menus. Its bool var, named after the product, turns true once it is
/// bought, and the product can be bought while it is false. Title, description and price stay empty
/// until the store gives them.
/// </summary>
[System.Serializable]
public class InAppPurchase : ShopItem
{
	public string productId;
	public string groupName;
	public string title;
	public string description;
	public string formattedPrice;

	public InAppPurchase(string productIdIn, string groupNameIn, string idIn = "InAppPurchaseShopItem") : base(productIdIn, idIn)
	{
		productId = productIdIn;
		groupName = groupNameIn;
		Singleton<VarManager>.Instance.RegisterVar(new VarData<bool>(varName, false));
		Singleton<SaveDataManager>.Instance.RegisterVar(varName);
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent(varName);
	}

	public bool isAvailable
	{
		get { return Singleton<InAppPurchaseManager>.Instance.isAvailable; }
	}

	public bool isEnabled
	{
		get { return !Singleton<VarManager>.Instance.GetVar<bool>(varName); }
	}

	public void MakePurchase()
	{
		Singleton<InAppPurchaseManager>.Instance.Purchase(productId, 1, null);
	}
}
