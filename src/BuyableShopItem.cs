/*
 * Base for shop items paid in coins. Prices come from the overridable GetPrice. Buy takes the
 * price from the "Coins" variable and adds it to "CoinsSpent", with the _PreBuy and _PostBuy hooks
 * around that step. Each item also registers a saved boolean "seen" flag named after its variable
 * plus the SEEN suffix.
 */
using UnityEngine;

[System.Serializable]
public class BuyableShopItem : ShopItem
{
    public static string SEEN = "_SEEN";

    public BuyableShopItem(string varNameIn, string idIn) : base(varNameIn, idIn)
    {
        Singleton<VarManager>.Instance.RegisterVar(new VarData<bool>(varName + SEEN, false));
        Singleton<SaveDataManager>.Instance.RegisterVar(varName + SEEN);
        Singleton<SaveDataManager>.Instance.RegisterSaveEvent(varName + SEEN);
    }

    /// <summary>
    /// Parsed as (availableToBuy &amp;&amp; buyable) || bought, so an owned item stays available
    /// even when its price is no longer positive.
    /// </summary>
    public bool available { get { return availableToBuy && buyable || bought; } }
    public virtual bool availableToBuy { get { return GetPrice() > 0; } }
    /// <summary>
    /// A price equal to the balance counts as affordable, for example 500 coins for a price of 500.
    /// </summary>
    public bool buyable { get { return GetPrice() <= Singleton<VarManager>.Instance.GetVar<int>("Coins") && !locked; } }
    public virtual bool bought { get { return false; } }
    public bool seen { get { return Singleton<VarManager>.Instance.GetVar<bool>(varName + SEEN); } }

    public void Select()
    {
        if (available)
        {
            // Only available items are marked as seen.
            Singleton<VarManager>.Instance.SetVar(varName + SEEN, true);
        }
    }

    public virtual void Buy()
    {
        int price = GetPrice();
        // An exact balance passes. On a shortfall nothing runs: no hooks, no event, no coin
        // change.
        if (Singleton<VarManager>.Instance.GetVar<int>("Coins") >= price)
        {
            _PreBuy();

            Singleton<VarManager>.Instance.AddToVar("Coins", -price);
            Singleton<VarManager>.Instance.AddToVar("CoinsSpent", price);

            _PostBuy();
        }
    }

    protected virtual void _PreBuy()
    {
        // Subclasses call this before changing their own state, so the event carries the price
        // paid rather than the next price.
        Singleton<EventManager>.Instance.DispatchEvent(new ShopEvent(ShopEvent.PURCHASE, "Coins", GetPrice().ToString(), varName));
    }

    protected virtual void _PostBuy()
    {
    }

    public virtual int GetPrice()
    {
        return 0;
    }
}
