/*
 * A suggestion for an upgradable shop item. Its ID is the base ID plus the integer VarManager
 * stores under the item's varName; for example, "X" with a stored 2 gives "X2". The buy button
 * uses a fixed localized upgrade label.
 */
using UnityEngine;

public class UpgradableShopItemSuggestion : BuyableShopItemSuggestion
{
    public UpgradableShopItemSuggestion(UpgradableShopItem upgradableShopItemIn, ObjectiveTarget[] targets) : 
        base(upgradableShopItemIn, targets)
    {
        
    }

    public UpgradableShopItem upgradableShopItem{
        get{
            return (UpgradableShopItem)shopItem;
        }
    }
    
    protected override string _GetId()
    {
        return base._GetId() + Singleton<VarManager>.Instance.GetVar<int>(upgradableShopItem.varName).ToString();
    }
    
    protected override string _GetBuyButtonText()
    {
        return Singleton<LanguageManager>.Instance.GetById("SUGGESTION_BUY_UPGRADE");
    }
    
}
