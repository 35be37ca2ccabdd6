/*
 * Renders an in-app purchase product: the store title, the description and the formatted price on
 * a buy button, with a click starting the purchase. Data-loaded and data-load-failed events both
 * re-run SetData, so the label follows the store's status. A PURCHASE listener is added only when
 * a purchase starts here and is removed when that product's ID comes back. _Cleanup removes any
 * listener still attached.
 */
using UnityEngine;

public class InAppPurchaseShopItemRenderer : ShopItemRenderer
{
	// PROTECTED MEMBERS =============================

	protected UILabel _itemPrice;
	protected UIButton _buyButton;
	protected UIButtonDelegate _buyButtonDelegate;
	protected bool _buyEnabled;
	// PROPERTIES ===================================

	protected InAppPurchase _inAppPurchase {
		// Null when the menu item is not an InAppPurchase.
		get { return _menuItem as InAppPurchase; } 
	}

	protected override void _Init()
	{
		base._Init();

		GameObject buyButton = WBTools.FindChildByName(this.gameObject, "BuyButton");
		_buyButton = buyButton.GetComponent<UIButton>();
		_itemPrice = WBTools.FindInChildrenByName<UILabel>(buyButton, "Label");

		// The delegate component is added at runtime so clicks on the BuyButton child reach
		// _PurchaseItem.
		_buyButtonDelegate = buyButton.AddComponent<UIButtonDelegate>();
		_buyButtonDelegate.OnClickEvent += _HandleBuyClick;

		Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseManager.DATA_LOADED, _HandleDataLoaded);
		// Success and failure use the same handler: both re-run SetData, which switches the label
		// between the price and the offline text.
		Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseManager.DATA_LOAD_FAILED, _HandleDataLoaded);
	}


	protected override void _Cleanup()
	{
		base._Cleanup();
		if (_buyButtonDelegate != null){
			_buyButtonDelegate.OnClickEvent -= _HandleBuyClick;
		}
		if (Singleton<EventManager>.exists) {
			// Also clears a PURCHASE listener left by a purchase still pending when the object is
			// destroyed.
			Singleton<EventManager>.Instance.RemoveEventListener(ShopEvent.PURCHASE, _HandlePurchase);
			Singleton<EventManager>.Instance.RemoveEventListener(InAppPurchaseManager.DATA_LOADED, _HandleDataLoaded);
			Singleton<EventManager>.Instance.RemoveEventListener(InAppPurchaseManager.DATA_LOAD_FAILED, _HandleDataLoaded);
		}
	}

	public override void SetData (DataItem item)
	{
		base.SetData(item);

		// The store title only replaces the base text when it is non-empty; otherwise whatever the
		// base SetData put there stays.
		if (itemName != null && !string.IsNullOrEmpty(_inAppPurchase.title)) {
			itemName.text = _inAppPurchase.title;
		}

		if (itemDescription != null && !string.IsNullOrEmpty(_inAppPurchase.description)) {
			itemDescription.text = _inAppPurchase.description;
		}

		_UpdatePriceButton();
	}

	
	// PROTECTED METHODS ============================

	protected virtual void _PurchaseItem()
	{
		if (_inAppPurchase.isAvailable) {
			// The listener is added just before the purchase so the matching PURCHASE event can
			// refresh this button.
			Singleton<EventManager>.Instance.AddEventListener(ShopEvent.PURCHASE, _HandlePurchase);
			_inAppPurchase.MakePurchase();
		}
	}

	protected override void _AddIcon()
	{
		// not needed, but replaces the original method	
	}

	private void _UpdatePriceButton()
	{
		// Shows the price only when the manager is available, its data has loaded and the price
		// string is non-empty. If the data has not loaded, the label reads the OFFLINE text.
		if (Singleton<InAppPurchaseManager>.Instance.isAvailable && Singleton<InAppPurchaseManager>.Instance.dataLoaded && !string.IsNullOrEmpty(_inAppPurchase.formattedPrice)) {
			_itemPrice.text = _inAppPurchase.formattedPrice;
		} else {
			_itemPrice.text = LanguageManager.Gets("OFFLINE");
		}
		_buyButton.isEnabled = _inAppPurchase.isAvailable && _inAppPurchase.isEnabled;

		Vector3 buyButtonEnabledPos = new Vector3(0.0f, -4.79f, 0.0f);
		Vector3 buyButtonDisabledPos = new Vector3(-3f, -1.79f, 0.0f);

		// The price label jumps between two fixed local positions depending on whether the button
		// is enabled.
		_itemPrice.transform.localPosition = _buyButton.isEnabled? buyButtonEnabledPos : buyButtonDisabledPos;
	}

	protected override void _HandleVarChange(BaseEvent evt)
	{
		_UpdatePriceButton();
	}

	void _HandleBuyClick(BaseEvent evt)
	{
		_PurchaseItem();
	}

	void _HandleDisabledClick(BaseEvent evt)
	{
		Singleton<EventManager>.Instance.DispatchEvent(new PopupEvent(PopupEvent.REQUEST_OPEN, "IAPDisabled", false));
	}

	void _HandlePurchase(BaseEvent evt)
	{
		string productId = evt.data as string;
		
		// Purchase events for other products are ignored and leave this listener attached.
		if (productId == _inAppPurchase.productId) {
			Singleton<EventManager>.Instance.RemoveEventListener(ShopEvent.PURCHASE, _HandlePurchase);
			_UpdatePriceButton();
		}
	}

	void _HandleDataLoaded(BaseEvent evt)
	{
		// Re-applies the current item so title, description and price pick up the newly loaded
		// store data.
		SetData(_menuItem);
	}
}
