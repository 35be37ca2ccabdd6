/*
 * Badges a sub-menu button with how many of its items the player can buy right now. On init it
 * finds the UISubMenuButton among its parents and loads the menu group named by its picker. It
 * then keeps the group's buyable items and recounts them on every "Coins" event.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISubMenuNotificationIcon : UINotificationIcon
{
    #region Protected

    protected override void _Init()
    {
        base._Init();

        // A UISubMenuButton must exist among the parents, and its selected name must resolve to a
        // menu group.
        UISubMenuButton subMenuButton = WBTools.FindComponentInParent<UISubMenuButton>(gameObject, false);
        string subMenuName = subMenuButton.subMenu.selected;
        MenuGroup group = Singleton<MenuManager>.Instance.GetMenuByName(subMenuName);

        _items = new List<BuyableShopItem>();
        foreach (DataItem item in group.menuItems)
        {
            if (item is BuyableShopItem)
            {
                _items.Add((BuyableShopItem)item);
            }
        }

        Singleton<EventManager>.Instance.AddEventListener("Coins", _HandleCoinsUpdated);
        // Called once with no event so the badge starts correct before coins change.
        _HandleCoinsUpdated(null);
    }

    public override void Cleanup()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("Coins", _HandleCoinsUpdated);
        }
        base.Cleanup();
    }

    #endregion

    #region Private

    private void _HandleCoinsUpdated(BaseEvent evt = null)
    {
        // Coins are read from VarManager on each call, so the event's data is not used.
        int coins = Singleton<VarManager>.Instance.GetVar<int>("Coins");

        int itemCount = 0;
        foreach (BuyableShopItem item in _items)
        {
            if (item is ConsumableShopItem || item is SelectableShopItem && ((SelectableShopItem)item).isInAppPurchaseItem)
            {
                continue;
            }

            // The price must be non-negative and strictly below the coin balance. With 500 coins,
            // an item priced 499 counts, but one priced 500 or one with a negative price does not.
            // Locked items never count.
            if (!item.locked && item.GetPrice() >= 0 && item.GetPrice() < coins)
            {
                itemCount++;
            }
        }

        count = itemCount;
    }

    #endregion

    private List<BuyableShopItem> _items;
}
