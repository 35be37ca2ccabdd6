/*
 * Renders a buyable shop entry. Depending on the item's availability, lock, seen and bought state,
 * it switches between normal and locked button and selection graphics, greys its sprites and shows
 * a "new" flag. _Init finds the child objects, subscribes to the "Coins" event and refreshes the
 * flags at once. _Cleanup removes that subscription. The flags are re-evaluated each time a Coins
 * event is dispatched.
 */
using System;
using UnityEngine;

public class BuyableShopListItemRenderer : ShopListItemRenderer
{
	// PRIVATE MEMBERS ==============================

	protected GameObject _boughtHighlightObject;
	protected GameObject _buyNowFlag;
	/// <summary>
	/// The "Flags/New" child of _content; shown only for available items that are neither seen nor
	/// bought.
	/// </summary>
	protected GameObject _newFlag;

	/// <summary>
	/// Each pair below holds a "Normal" and a "Locked" child; _UpdateFlags keeps exactly one of
	/// each pair active.
	/// </summary>
	GameObject _buttonNormal;
	GameObject _buttonLocked;
	GameObject _selectGraphicNormal;
	GameObject _selectGraphicLocked;

	// PROPERTIES ===================================

	public BuyableShopItem buyableItem {
		// Null when the menu item is not a BuyableShopItem, so every member below needs a buyable
		// item.
		get { return _menuItem as BuyableShopItem; }
	}

	// PUBLIC METHODS ===============================

	public virtual void BuyItem()
	{
		// Items that are not buyable are ignored, and the highlight only follows a completed Buy
		// call.
		if (buyableItem.buyable) {
			buyableItem.Buy();
			_ShowBoughtHighlight();
		}
	}

	public override void SetData(DataItem item)
	{
		base.SetData(item);
	}

	// PROTECTED METHODS ============================

	protected override void _Init()
	{
		base._Init();

		_buttonNormal = WBTools.FindChildByName(_button, "Normal");
		_buttonLocked = WBTools.FindChildByName(_button, "Locked");

		_selectGraphicNormal = WBTools.FindChildByName(_selectGraphic, "Normal");
		_selectGraphicLocked = WBTools.FindChildByName(_selectGraphic, "Locked");

		_newFlag = WBTools.FindChildByName(_content, "Flags/New");
		_newFlag.SetActive(false);

		Singleton<EventManager>.Instance.AddEventListener("Coins", _HandleCoinsChanged);

		// Initial refresh, because no Coins event may arrive until the coin count changes.
		_HandleCoinsChanged(null);
	}

	protected override void _Cleanup()
	{
		base._Cleanup();
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener("Coins", _HandleCoinsChanged);
		}
	}

	protected override void _UpdateSelected()
	{
		base._UpdateSelected();
		// The selection is passed on to the data item as well as updating the visuals.
		buyableItem.Select();
	}

	protected virtual void _ShowBoughtHighlight()
	{
		// The highlight object is optional; nothing happens while it is unset.
		if (_boughtHighlightObject != null) {
			_boughtHighlightObject.GetComponent<BoughtHighlight>().ShowBoughtHighlight();
		}
	}

	protected override void _UpdateFlags()
	{
		// An item that is available but locked gives false here, so the locked graphics show and
		// the sprites are greyed.
		bool isAvailable = buyableItem.available && !buyableItem.locked;

		_buttonNormal.SetActive(isAvailable);
		_buttonLocked.SetActive(!isAvailable);

		_selectGraphicNormal.SetActive(isAvailable);
		_selectGraphicLocked.SetActive(!isAvailable);

		UISprite[] spriteList = _content.GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in spriteList)
		{
			// Unavailable sprites are tinted to RGB 160/255 (about 0.63). The three-argument Color
			// keeps alpha at 1.
			sprite.color = isAvailable? new Color (1f, 1f,1f,1f) : new Color( 160.0f / 255.0f, 160.0f / 255.0f, 160.0f / 255.0f);
		}
		_newFlag.SetActive(isAvailable && !buyableItem.seen && !buyableItem.bought);
	}

	protected void _HandleCoinsChanged(BaseEvent evt)
	{
		_UpdateFlags();
	}

}
