/*
 * Builds a scrollable list of menu item prefabs from a MenuGroup, one child per active item, and
 * keeps single selection among the shop items. Each item's prefab path comes from ResourceManager
 * by the item's id. Its renderer is initialised with the data and wired for clicks and
 * drag-scrolling. The parent table is then asked to re-lay out. Cleanup destroys the children and
 * scrolls back to the top.
 */
using System.Collections;
using UnityEngine;

public class SubMenu : MonoBehaviour
{
    public void CreateSubMenu(MenuGroup menuGroup)
    {
        // Calling this again replaces the previous list, because old items are destroyed before
        // the new ones are made.
        _ClearTable();

        _items = new ArrayList();

        int i = 0;
        foreach (DataItem menuItem in menuGroup.menuItems)
        {
            // Inactive MenuDataItems are skipped. Other DataItem types are always added.
            if (menuItem is MenuDataItem && !((MenuDataItem)menuItem).isActive)
            {
                continue;
            }
            string iconResource = Singleton<ResourceManager>.Instance.GetResourceByName(menuItem.id);

            GameObject itemGO = NGUITools.AddChild(gameObject, (GameObject)Resources.Load(iconResource, typeof(GameObject)));
            WBTools.SetLayerRecursively(itemGO, gameObject.layer);
            if (itemGO == null)
            {
                Debug.Log("WARNING: trying to create a menu item without a renderer: " + menuItem);
                continue;
            }

            MenuItemRenderer renderer = itemGO.GetComponent<MenuItemRenderer>();
            if (renderer != null)
            {
                renderer.Init(menuItem);

                if (renderer is ShopItemRenderer)
                    ((ShopItemRenderer)renderer).OnClickEvent += _HandleClick;

                // Each collider container gets a UIDragScrollView pointing at the panel, so
                // dragging on an item scrolls the list instead of stopping at the item.
                if (draggablePanel != null)
                {
                    GameObject[] draggableAreas = renderer.GetColliderContainers();
                    foreach (GameObject draggableArea in draggableAreas)
                    {
                        UIDragScrollView dragScrollView = draggableArea.AddComponent<UIDragScrollView>();
                        dragScrollView.scrollView = draggablePanel;
                    }
                }
            }
            if (itemGO != null)
            {
                _items.Add(itemGO);
                // The name is prefixed with a counter starting at 95 that only increases for kept
                // items. For example, the first kept item becomes "95" plus its prefab name and
                // the next becomes "96" plus its prefab name.
                itemGO.name = (i + 95) + itemGO.name;
                i++;
            }
        }
        UIRelativeTable table = GetComponent<UIRelativeTable>();
        table.repositionNow = true;
    }

    public void Cleanup()
    {
        _ClearTable();
        // Resets the vertical scroll bar to 0.
        draggablePanel.verticalScrollBar.value = 0f;
    }

    private void _ClearTable()
    {
        if (_items != null)
        {
            foreach (GameObject item in _items)
            {
                if (item != null)
                {
                    // Deactivated first so the item disappears this frame, because Destroy only
                    // takes effect at the end of the frame.
                    item.SetActive(false);
                    Destroy(item);
                }
            }
            _items = null;
        }
    }

    /// <summary>
    /// Toggles selection: clicking the selected item again clears the selection, and clicking
    /// another item moves it there. At most one item is selected at a time.
    /// </summary>
    private void _HandleClick(BaseEvent evt)
    {
        if (_selectedItem != null)
        {
            _selectedItem.selected = false;
        }

        // The click event's data is expected to be the ShopItemRenderer. Any other data becomes
        // null and clears the selection.
        ShopItemRenderer item = evt.data as ShopItemRenderer;
        if (item != _selectedItem)
        {
            _selectedItem = item;
        }
        else
        {
            _selectedItem = null;
        }

        if (_selectedItem != null)
        {
            _selectedItem.selected = true;
        }
    }

    public UIScrollView draggablePanel;

    private ShopItemRenderer _selectedItem = null;
    private ArrayList _items = null;
}
