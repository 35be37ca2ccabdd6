/*
 * Item bought once and then equipped. Its own boolean variable records ownership. A shared group
 * variable holds the variable name of the equipped item, so only the item whose name matches
 * counts as equipped.
 */
using UnityEngine;

[System.Serializable]
public class SelectableShopItem : BuyableShopItem
{
    private int _price;
    private string _groupVarName;
    private bool _isInAppPurchaseItem;

    public SelectableShopItem(
        string varNameIn,
        int priceIn,
        string groupVarNameIn,
        string idIn,
        bool isInAppPurchaseItemIn = false
    ) : base(varNameIn, idIn)
    {
        _price = priceIn;
        _groupVarName = groupVarNameIn;
        _isInAppPurchaseItem = isInAppPurchaseItemIn;
        // Free items that are not in-app purchases start owned; a price of 0 gives a default of
        // true. A price-0 in-app item starts unowned.
        bool boughtByDefault = _price == 0 && !isInAppPurchaseItemIn;
        Singleton<VarManager>.Instance.RegisterVar(new VarData<bool>(varNameIn, boughtByDefault));
        Singleton<SaveDataManager>.Instance.RegisterVar(varNameIn);
    }

    public string groupVarName
    {
        get
        {
            return _groupVarName;
        }
    }

    public bool isInAppPurchaseItem
    {
        get
        {
            return _isInAppPurchaseItem;
        }
    }

    public bool equipped
    {
        get
        {
            // Equipped when the group variable holds this item's variable name.
            return Singleton<VarManager>.Instance.GetVar<string>(groupVarName) == varName;
        }
    }

    public override bool bought
    {
        get
        {
            return Singleton<VarManager>.Instance.GetVar<bool>(varName);
        }
    }

    protected override void _PreBuy()
    {
        base._PreBuy();
        // Ownership is set before base.Buy deducts the coins.
        Singleton<VarManager>.Instance.SetVar(varName, true);
    }

    public override int GetPrice()
    {
        // Returning -1 once owned makes availableToBuy false and hides the price buttons in the
        // shop, while bought keeps the item available.
        if (bought)
        {
            return -1;
        }
        return _price;
    }
}
