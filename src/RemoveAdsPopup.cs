/*
 * Popup that sells the remove-ads in-app purchase. It shows the product's formatted price, or an
 * offline text when purchase data is missing. It refreshes that label whenever purchase data
 * finishes loading or fails to load. The buy button starts a purchase and stays disabled until the
 * purchase fails; success closes the popup.
 */
using UnityEngine;


public class RemoveAdsPopup : BasePopup {
  private UIButton _removeAdsButton;
  private UILabel    _priceLabel;

  private UIDelegateButton _removeAdsDelegateButton;
  private UIDelegateButton _cancelDelegateButton;

  public RemoveAdsPopup() {
  }

  protected override void _Init() {
    WBTools.AddFontChanger(gameObject);

    _removeAdsButton = WBTools.FindChildByName(gameObject, "RemoveAdsButton").GetComponent<UIButton>();
    _priceLabel = WBTools.FindInChildrenByName<UILabel>(_removeAdsButton.gameObject, "PriceLabel");

    // The label is filled right away from whatever data exists. Both load events below call the
    // same refresh, so a failed load also leaves the offline text showing.
    _UpdateButton();

    Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseManager.DATA_LOADED, _HandleDataLoaded);
    Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseManager.DATA_LOAD_FAILED, _HandleDataLoaded);

    _removeAdsDelegateButton = _removeAdsButton.gameObject.AddComponent<UIDelegateButton>();
    _removeAdsDelegateButton.Release += _HandleRemoveAds;

    _cancelDelegateButton = WBTools.FindChildByName(gameObject, "CancelButton").AddComponent<UIDelegateButton>();
    _cancelDelegateButton.Release += _HandleCancel;
  }

  protected override void _Cleanup() {
    // Each button is checked for null because cleanup may run without _Init having attached these
    // components.
    if (_removeAdsDelegateButton != null) {
      _removeAdsDelegateButton.Release -= _HandleRemoveAds;
    }

    if (_cancelDelegateButton != null) {
      _cancelDelegateButton.Release -= _HandleCancel;
    }

    // The event manager singleton is only touched if it still exists.
    if (Singleton<EventManager>.exists) {
      Singleton<EventManager>.Instance.RemoveEventListener(InAppPurchaseManager.DATA_LOADED, _HandleDataLoaded);
      Singleton<EventManager>.Instance.RemoveEventListener(InAppPurchaseManager.DATA_LOAD_FAILED, _HandleDataLoaded);
    }

    base._Cleanup();
  }

  private void _UpdateButton() {
    var inAppPurchase = Singleton<InAppPurchaseManager>.Instance.GetInAppPurchaseByProductId("wa_iap_remove_ads");
    // The price appears only when all four checks pass: the product was found, the store is
    // available, data has loaded, and the price text is non-empty. Otherwise the label shows the
    // localized "OFFLINE" text.
    if (inAppPurchase != null &&
        Singleton<InAppPurchaseManager>.Instance.isAvailable &&
        Singleton<InAppPurchaseManager>.Instance.dataLoaded &&
        !string.IsNullOrEmpty(inAppPurchase.formattedPrice)) {
      _priceLabel.text = inAppPurchase.formattedPrice;    
    }
    else {
      _priceLabel.text = LanguageManager.Gets("OFFLINE");    
    }
  }

  private void _HandleCancel(UIDelegateButton uiDelegateButton, object data) {
    Singleton<PopupManager>.Instance.ClosePopup(this.gameObject);
  }

  private void _HandleRemoveAds(UIDelegateButton uiDelegateButton, object data) {
    // The button is disabled before purchasing, so repeated taps cannot start a second purchase
    // while one is pending.
    _removeAdsButton.isEnabled = false;

    // A purchase starts only when the ownership var exists and is still false.
    if (Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads") &&
        !Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads")) {
      Singleton<InAppPurchaseManager>.Instance.Purchase("wa_iap_remove_ads", 1, _HandlePurchaseResult);
    }
  }

  private void _HandlePurchaseResult(bool success) {
    // On success the popup closes. On failure the button is enabled again so the user can retry.
    if (success) {
      Singleton<PopupManager>.Instance.ClosePopup(this.gameObject);     
    }
    else {
      _removeAdsButton.isEnabled = true;    
    }
  }

  private void _HandleDataLoaded(BaseEvent evt) {
    _UpdateButton();
  }
}
