/*
 * Shows a count of new shop items across all menu groups on the notification badge. An item counts
 * when it is available, unseen and not bought, and consumables and in-app-purchase selectables are
 * excluded. The count is recomputed on each item's "seen" event and on every "Coins" event.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMenuNotificationIcon : UINotificationIcon
{
    #region Protected

    protected override void _Init()
    {
        // The base init must run first, because setting count updates the label and background it
        // finds.
        base._Init();

        _items = new List<BuyableShopItem>();
        foreach (MenuGroup group in Singleton<MenuManager>.Instance.menuGroups)
        {
            foreach (DataItem item in group.menuItems)
            {
                if (item is BuyableShopItem)
                {
                    _items.Add((BuyableShopItem)item);
                    // Each item has its own event name, formed from its var name plus
                    // BuyableShopItem.SEEN.
                    Singleton<EventManager>.Instance.AddEventListener(((BuyableShopItem)item).varName + BuyableShopItem.SEEN, _HandleChange);
                }
            }
        }

        Singleton<EventManager>.Instance.AddEventListener("Coins", _HandleChange);

        // Called with no event to set the starting count before any event fires.
        _HandleChange();
    }

    public override void Cleanup()
    {
        // Listeners are removed only while the event manager still exists. The base class calls
        // this from OnDestroy.
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("Coins", _HandleChange);
            foreach (BuyableShopItem item in _items)
            {
                Singleton<EventManager>.Instance.RemoveEventListener(item.varName + BuyableShopItem.SEEN, _HandleChange);
            }
        }

        base.Cleanup();
    }

    #endregion

    #region Private

    private void _HandleChange(BaseEvent evt = null)
    {
        int itemCount = 0;
        foreach (BuyableShopItem item in _items)
        {
            // skip items in subcategories
            if (item is ConsumableShopItem || item is SelectableShopItem && ((SelectableShopItem)item).isInAppPurchaseItem)
            {
                continue;
            }

            if (item.available && !item.seen && !item.bought)
            {
                itemCount++;
            }
        }

        // Assigning count refreshes the badge, and zero hides it.
        count = itemCount;
    }

    #endregion

    private List<BuyableShopItem> _items;
}
