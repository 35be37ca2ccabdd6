/*
 * Shows these sun rays only while at least one shop item across all menu groups is new: available,
 * unseen and not bought. It uses the same counting, exclusions and event subscriptions as the menu
 * notification badge.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMenuSunRays : MonoBehaviour
{
    #region MonoBehaviour

    private void Start()
    {
        _Init();
    }

    /// <summary>
    /// Listeners are added in Start and removed here.
    /// </summary>
    private void OnDestroy()
    {
        Cleanup();
    }

    #endregion

    #region Protected

    /// <summary>
    /// Subscribes to each buyable item's SEEN event and to "Coins", then evaluates the state once
    /// straight away.
    /// </summary>
    protected void _Init()
    {
        _items = new List<BuyableShopItem>();
        foreach (MenuGroup group in Singleton<MenuManager>.Instance.menuGroups)
        {
            foreach (DataItem item in group.menuItems)
            {
                if (item is BuyableShopItem)
                {
                    _items.Add((BuyableShopItem)item);
                    Singleton<EventManager>.Instance.AddEventListener(((BuyableShopItem)item).varName + BuyableShopItem.SEEN, _HandleChange);
                }
            }
        }

        Singleton<EventManager>.Instance.AddEventListener("Coins", _HandleChange);

        _HandleChange();
    }

    public void Cleanup()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("Coins", _HandleChange);
            foreach (BuyableShopItem item in _items)
            {
                Singleton<EventManager>.Instance.RemoveEventListener(item.varName + BuyableShopItem.SEEN, _HandleChange);
            }
        }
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

        // Hiding is done by deactivating this GameObject itself. For example, a count of 0 hides
        // the rays and 2 shows them.
        gameObject.SetActive(itemCount > 0);
    }

    #endregion

    private List<BuyableShopItem> _items;
}
