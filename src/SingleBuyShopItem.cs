/*
 * Buyable item with a fixed price held in costs. Ownership is not tracked, so bought stays false.
 */
using UnityEngine;

[System.Serializable]
public class SingleBuyShopItem : BuyableShopItem
{
    public int costs;

    public SingleBuyShopItem(string varNameIn, int costsIn, string idIn = "SingleBuyShopItem") : base(varNameIn, idIn)
    {
        costs = costsIn;
    }

    public override int GetPrice()
    {
        return costs;
    }
}
