using UnityEngine;

/// <summary>
/// Shop row of an item that is equipped, one per group: the "Content/Flags/Equipped" flag marks the
/// equipped one, and every row of the group is updated when the group var changes.
/// </summary>
public class SelectableShopListItemRenderer : BuyableShopListItemRenderer
{
	protected GameObject _equippedFlag;

	public SelectableShopItem selectableItem {
		get { return _menuItem as SelectableShopItem; }
	}

	/// <summary>
	/// Stores the item's varName in its group var.
	/// </summary>
	public void EquipItem()
	{
		Singleton<VarManager>.Instance.SetVar<string>(selectableItem.groupVarName, selectableItem.varName);
	}

	protected override void _Init()
	{
		_equippedFlag = WBTools.FindChildByName(gameObject, "Content/Flags/Equipped");
		base._Init();
		Singleton<EventManager>.Instance.AddEventListener(selectableItem.groupVarName, _HandleVarChange);
	}

	protected override void _Cleanup()
	{
		base._Cleanup();
		if (Singleton<EventManager>.exists && selectableItem != null) {
			Singleton<EventManager>.Instance.RemoveEventListener(selectableItem.groupVarName, _HandleVarChange);
		}
	}

	protected override void _UpdateFlags()
	{
		base._UpdateFlags();
		_equippedFlag.SetActive(selectableItem.equipped);
	}
}
