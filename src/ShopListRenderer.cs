using UnityEngine;

/// <summary>
/// One shop column: a row per item of a menu group, laid out by the UIRelativeTable on this object;
/// passes on the selection and the updates of its rows.
/// </summary>
public class ShopListRenderer : MonoBehaviour
{
	public delegate void ShopListItemHandler(ShopListItemRenderer shopListItemRenderer);

	public event ShopListItemHandler OnItemSelect;
	public event ShopListItemHandler OnItemUpdated;

	/// <summary>
	/// Each row is made from the resource named by the item's id; items that are not active are
	/// left out.
	/// </summary>
	public void SetData(MenuGroup menuGroup)
	{
		int i = 0;
		foreach (DataItem menuItem in menuGroup.menuItems)
		{
			if (menuItem is MenuDataItem && !((MenuDataItem)menuItem).isActive)
			{
				continue;
			}
			GameObject itemGO = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName(menuItem.id));
			// The numeric prefix keeps the rows in list order when the table sorts them by name.
			itemGO.name = (i + 100) + itemGO.name;
			i++;

			MenuItemRenderer renderer = itemGO.GetComponent<MenuItemRenderer>();
			if (renderer != null)
			{
				renderer.Init(menuItem);
			}
			ShopListItemRenderer shopListItemRenderer = renderer as ShopListItemRenderer;
			if (shopListItemRenderer != null)
			{
				shopListItemRenderer.OnSelect += _HandleItemSelect;
				shopListItemRenderer.OnUpdated += _HandleItemUpdated;
			}
		}
		GetComponent<UIRelativeTable>().repositionNow = true;
	}

	private void _HandleItemSelect(ShopListItemRenderer shopListItemRenderer)
	{
		if (OnItemSelect != null)
		{
			OnItemSelect(shopListItemRenderer);
		}
	}

	private void _HandleItemUpdated(ShopListItemRenderer shopListItemRenderer)
	{
		if (OnItemUpdated != null)
		{
			OnItemUpdated(shopListItemRenderer);
		}
	}
}
