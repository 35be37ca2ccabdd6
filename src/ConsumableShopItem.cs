/*
 * Fixed-price item that can be bought again and again. The variable named by varName counts
 * purchases, and a non-negative limit caps that count.
 */
using UnityEngine;

[System.Serializable]
public class ConsumableShopItem : BuyableShopItem
{
    public int costs;

    public ConsumableShopItem(string varNameIn, int costsIn, int limitIn = -1, string idIn = "ConsumableShopItem") : base(varNameIn, idIn)
    {
        costs = costsIn;
        limit = limitIn;
    }

    public int limit { get; private set; }

    public override int GetPrice()
    {
        return costs;
    }

    public override void Buy()
    {
        // A limit of -1 means unlimited. With a limit of 3, the fourth purchase is refused once
        // the count reaches 3.
        if (limit == -1 || limit > Singleton<VarManager>.Instance.GetVar<int>(varName))
        {
            base.Buy();
        }
    }

    protected override void _PreBuy()
    {
        base._PreBuy();
        // The count rises before base.Buy deducts the coins.
        Singleton<VarManager>.Instance.AddToVar(varName, 1);
    }
}
