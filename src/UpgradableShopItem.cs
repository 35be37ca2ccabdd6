/*
 * Item upgraded one level at a time. The variable named by varName holds the level, and costs
 * gives the price of each next level. A negative level or an unfinished unlock objective locks the
 * item. Buying raises the level, announces the upgrade and any arrival at the maximum, and records
 * the item as the last bought power-up. At the top level the item counts as bought.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UpgradableShopItem : BuyableShopItem
{
    public int[] costs;
    private Objective _unlockedObjective;

    public UpgradableShopItem(string varNameIn, int[] costsIn, List<ObjectiveTarget> unlockTargetsIn = null, string idIn = "UpgradableShopItem") : base(varNameIn, idIn)
    {
        costs = costsIn;

        // Without targets there is no objective, and only a negative level locks the item.
        if (unlockTargetsIn != null)
        {
            _unlockedObjective = new Objective(varNameIn, true);
            foreach (ObjectiveTarget objectiveTarget in unlockTargetsIn)
            {
                _unlockedObjective.AddTarget(objectiveTarget);
            }
        }
    }

    public override int GetPrice()
    {
        int level = Singleton<VarManager>.Instance.GetVar<int>(varName);
        // A negative, locked level is priced as level 0. With costs {100, 250, 500}, level -1 or 0
        // gives 100, level 2 gives 500 and level 3 gives -1.
        if (level < 0) level = 0;
        if (level >= 0 && level < costs.Length)
        {
            return costs[level];
        }
        return -1;
    }

    protected override void _PreBuy()
    {
        base._PreBuy();
        // The level rises before the events fire, so listeners see the new level. Reaching
        // costs.Length, which is 3 for three costs, also fires the maximum event.
        Singleton<VarManager>.Instance.AddToVar(varName, 1);

        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_UPGRADED, varName));
        
        if (Singleton<VarManager>.Instance.GetVar<int>(varName) >= costs.Length)
        {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_UPGRADED_TO_MAX, varName));
        }
        Singleton<VarManager>.Instance.SetVar("LastBoughtPowerUp", varName);
    }

    public bool maxedOut
    {
        get
        {
            return Singleton<VarManager>.Instance.GetVar<int>(varName) == costs.Length;
        }
    }

    public override bool locked
    {
        get
        {
            return Singleton<VarManager>.Instance.GetVar<int>(varName) < 0 || (_unlockedObjective != null && !_unlockedObjective.isCompleted);
        }
    }

    public override bool bought
    {
        // Owning every level counts as bought, which keeps the item available once no price
        // remains.
        get { return maxedOut; }
    }

    public override string itemDescription
    {
        get
        {
            // Locked items use the "DESCRIPTION-1" key. Otherwise the key ends with the level, so
            // level 2 reads varName + "DESCRIPTION2".
            if (locked)
            {
                return Singleton<LanguageManager>.Instance.GetById(varName + "DESCRIPTION-1");
            }
            else
            {
                return Singleton<LanguageManager>.Instance.GetById(varName + "DESCRIPTION" + Singleton<VarManager>.Instance.GetVarString(varName));
            }
        }
    }
}
