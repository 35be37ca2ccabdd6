/*
 * Shop screen. _Init saves the game state and switches it to "MENU". It then builds three item
 * lists side by side below an optional remove-ads banner, wires the detail panel's buttons, the
 * wizard animation and the typing label, and shows the default prompt. Selecting an item calls
 * _UpdateContext, which fills the name, description and button set for the item's type. Buy and
 * equip clicks act on the selected renderer, then refresh the panel. A banner ad shows while the
 * popup is open unless ads were removed. BACK restores the saved state and closes the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopPopup : BasePopup
{
    public GameObject menuContent;

    /// <summary>
    /// State that was active before the shop opened. It is restored on back unless missions are
    /// waiting to finish.
    /// </summary>
    private string _prevState;
    private List<ShopListRenderer> _shopListRenderers;
    /// <summary>
    /// Renderer whose details the panel shows, or null when nothing is selected.
    /// </summary>
    private ShopListItemRenderer _selectedItem;
    private UILabel _itemName;
    private UILabel _itemDescription;
    private GameObject _buyButton;
    private GameObject _unbuyableButton;
    private GameObject _equipButton;
    private GameObject _equippedButton;
    private GameObject _maxedOutButton;
    private GameObject _lockedButton;
    private UIDelegateButton _buyButtonDelegate;
    private UIBuyButton _buyPriceButton;
    private UIBuyButton _unbuyablePriceButton;
    private UIDelegateButton _equipButtonDelegate;
    private GameObject _levels3;
    private GameObject _levels6;
    private GameObject _itemBought;
    private GameObject _wizard;
    private CharacterAnimationController _wizardAnimator;
    /// <summary>
    /// True from the first typing start until an animation completes, so repeated typing starts do
    /// not restart the talking animation.
    /// </summary>
    private bool _wizardTalking;
    private UITypingLabel _typingLabel;
    /// <summary>
    /// Object that pulses after a purchase, chosen by _UpdateContext. It is the ItemBought marker
    /// for buyable items, or the current level indicator for upgradable ones, and null when neither
    /// applies.
    /// </summary>
    private GameObject _boughtHighlightObject;

    private GameObject _removeAdsRendererObject;
    /// <summary>
    /// Records whether this popup showed the banner, so _HideAd only hides a banner it showed.
    /// </summary>
    private bool _showingAd;

    protected override void _Init()
    {
        // Saved before the state is overwritten below, so back can restore it.
        _prevState = Singleton<StateManager>.Instance.state;
        Singleton<StateManager>.Instance.state = "MENU"; //to block the menu button while in shop

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BACK, _HandleBack);

        //create list veritical menu
        ArrayList menuNames = new ArrayList { "Magic", "Wands", "Outfits" };

        _shopListRenderers = new List<ShopListRenderer>();
        int xOffset = 0;
        // Lists sit 184 units apart, at x 0, 184 and 368 for the three menus.
        int xSeparation = 184;

        // Stays 0 unless the remove-ads banner is added, which pushes the lists down by 93 (58 +
        // 35).
        int initialY = 0;

        //In app purchase banner
        if (Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads") && !Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads"))
        {
            _removeAdsRendererObject = NGUITools.AddChild(menuContent, Singleton<ResourceManager>.Instance.GetByName("InAppPurchaseRemoveAdsShopItem"));
            InAppPurchaseShopItemRenderer inAppPurchaseShopItemRenderer = _removeAdsRendererObject.GetComponent<InAppPurchaseShopItemRenderer>();
            inAppPurchaseShopItemRenderer.Init(Singleton<InAppPurchaseManager>.Instance.GetInAppPurchaseByProductId("wa_iap_remove_ads"));
            WBTools.SetLayerRecursively(_removeAdsRendererObject, menuContent.layer);

            // Listens on the remove-ads variable's name, so _HandleRemoveAdsUpdate can drop the
            // banner once the flag turns true.
            Singleton<EventManager>.Instance.AddEventListener("wa_iap_remove_ads", _HandleRemoveAdsUpdate);

            initialY = -(58 + 35);
        }

        foreach (string menuName in menuNames)
        {
            MenuGroup menuGroup = Singleton<MenuManager>.Instance.GetMenuByName(menuName);
            GameObject shopList = NGUITools.AddChild(menuContent, Singleton<ResourceManager>.Instance.GetByName("SHOP_LIST"));
            shopList.transform.localPosition = new Vector3(xOffset, initialY, 0);
            xOffset += xSeparation;
            ShopListRenderer shopListRenderer = shopList.GetComponent<ShopListRenderer>();
            shopListRenderer.SetData(menuGroup);
            // Every list shares these handlers, so selecting an item in one list clears the
            // selection in another.
            shopListRenderer.OnItemSelect += _HandleItemSelected;
            shopListRenderer.OnItemUpdated += _HandleItemUpdated;
            _shopListRenderers.Add(shopListRenderer);
        }

        Singleton<EventManager>.Instance.DispatchEvent(new MenuEvent(MenuEvent.MENU_OPENED, "Main"));

        // Clears the "Main_FirstTime" flag if it is set.
        _UpdateFirstTime("Main");

        GameObject context = WBTools.FindChildByName(gameObject, "Context");
        _itemName = WBTools.FindInChildrenByName<UILabel>(context, "HeaderContainer/ItemNameLabel");
        _itemDescription = WBTools.FindInChildrenByName<UILabel>(context, "Content/DescriptionLabel");
        _buyButton = WBTools.FindChildByName(context, "Buttons/BtnBuy");
        _buyPriceButton = _buyButton.GetComponent<UIBuyButton>();
        _unbuyableButton = WBTools.FindChildByName(context, "Buttons/BtnUnbuyable");
        _unbuyablePriceButton = _unbuyableButton.GetComponent<UIBuyButton>();
        _equipButton = WBTools.FindChildByName(context, "Buttons/BtnEquip");
        _equippedButton = WBTools.FindChildByName(context, "Buttons/BtnEquipped");
        _maxedOutButton = WBTools.FindChildByName(context, "Buttons/BtnMaxedOut");
        _lockedButton = WBTools.FindChildByName(context, "Buttons/BtnLocked");

        // The delegate components are added at runtime. Their Release handlers are detached in
        // _RemoveEventListeners.
        _buyButtonDelegate = _buyButton.AddComponent<UIDelegateButton>();
        _buyButtonDelegate.Release += _HandleBuyClick;

        _equipButtonDelegate = _equipButton.AddComponent<UIDelegateButton>();
        _equipButtonDelegate.Release += _HandleEquipClick;

        _levels3 = WBTools.FindChildByName(context, "Levels3");
        _levels6 = WBTools.FindChildByName(context, "Levels6");

        _itemBought = WBTools.FindChildByName(context, "ItemBought");

        _wizard = WBTools.FindChildByName(context, "Wizard");
        _wizardAnimator = _wizard.GetComponent<CharacterAnimationController>();
        _wizardAnimator.AnimationCompleted += _HandleWizardAnimationCompleted;

        _typingLabel = context.GetComponentInChildren<UITypingLabel>();
        _typingLabel.StartTyping += _HandleStartTyping;
        _typingLabel.StopTyping += _HandleStopTyping;

        // Null shows the select-an-item prompt and hides every button.
        _UpdateContext(null);

        WBTools.AddFontChanger(gameObject);
    }

    public override void HandlePopupOpened()
    {
        base.HandlePopupOpened();
        _ShowAd();
    }

    public override void HandlePopupClose()
    {
        // The ad is hidden before the base close runs.
        _HideAd();
        base.HandlePopupClose();
    }

    protected override void _Cleanup()
    {
        base._Cleanup();
        _RemoveEventListeners();
    }

    private void _RemoveEventListeners()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACK, _HandleBack);

            Singleton<EventManager>.Instance.RemoveEventListener("wa_iap_remove_ads", _HandleRemoveAdsUpdate);
        }

        // Unsubscribes from each list created in _Init.
        foreach (ShopListRenderer shopListRenderer in _shopListRenderers)
        {
            shopListRenderer.OnItemSelect -= _HandleItemSelected;
            shopListRenderer.OnItemUpdated -= _HandleItemUpdated;
        }

        _buyButtonDelegate.Release -= _HandleBuyClick;
        _equipButtonDelegate.Release -= _HandleEquipClick;
        _wizardAnimator.AnimationCompleted -= _HandleWizardAnimationCompleted;
        _typingLabel.StartTyping -= _HandleStartTyping;
        _typingLabel.StopTyping -= _HandleStopTyping;
    }

    private void _UpdateFirstTime(string menuName)
    {
        string firstTimeVarName = menuName + "_FirstTime";
        // Writes only when the flag is true, leaving a cleared flag untouched.
        if (Singleton<VarManager>.Instance.GetVar<bool>(firstTimeVarName))
        {
            Singleton<VarManager>.Instance.SetVar(firstTimeVarName, false);
        }
    }

    private void _ShowAd()
    {
        bool showAd = false;
        //show or not acording to iap
        showAd = Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads") && !Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads");

        // The banner needs the remove-ads variable to exist and be false. Otherwise nothing is
        // shown and _showingAd stays false.
        if (showAd)
        {
            Singleton<AdManager>.Instance.ShowBannerAd();
            _showingAd = true;
        }
    }

    private void _HideAd()
    {
        if (_showingAd)
        {
            Singleton<AdManager>.Instance.HideBannerAd();
            _showingAd = false;
        }
    }

    private void _UpdateContext(ShopListItemRenderer shopItemRenderer)
    {
        // Reset on every refresh, so a highlight target left from the previous item is never
        // pulsed.
        _boughtHighlightObject = null;
        _itemBought.SetActive(false);

        if (shopItemRenderer != null)
        {
            _itemName.text = shopItemRenderer.shopItem.itemName;
            _itemDescription.text = shopItemRenderer.shopItem.itemDescription;

            if (shopItemRenderer.shopItem is BuyableShopItem)
            {
                BuyableShopItem buyableShopItem = shopItemRenderer.shopItem as BuyableShopItem;

                // Precedence for buyable items: locked shows only the locked button. A positive
                // price shows buy if affordable, or unbuyable if not, with the price as the label;
                // for example, price 500 with 300 coins shows unbuyable "500". A zero or negative
                // price, as for owned or maxed items, hides all three.
                int price = buyableShopItem.GetPrice();
                if (buyableShopItem.locked)
                {
                    _lockedButton.SetActive(true);
                    _buyButton.SetActive(false);
                    _unbuyableButton.SetActive(false);
                }
                else if (price > 0)
                {
                    _lockedButton.SetActive(false);
                    if (buyableShopItem.buyable)
                    {
                        _buyButton.SetActive(true);
                        _unbuyableButton.SetActive(false);
                        _buyPriceButton.SetLabelText(price.ToString());
                    }
                    else
                    {
                        _buyButton.SetActive(false);
                        _unbuyableButton.SetActive(true);
                        _unbuyablePriceButton.SetLabelText(price.ToString());
                    }
                }
                else
                {
                    _buyButton.SetActive(false);
                    _unbuyableButton.SetActive(false);
                    _lockedButton.SetActive(false);
                }

                _boughtHighlightObject = _itemBought;
            }

            // Runs after the buyable branch and can override it. An owned, unlocked selectable
            // item hides both price buttons and shows equip or equipped depending on the group
            // variable.
            if (shopItemRenderer.shopItem is SelectableShopItem)
            {
                SelectableShopItem selectableShopItem = shopItemRenderer.shopItem as SelectableShopItem;

                bool bought = selectableShopItem.bought;
                bool equipped = selectableShopItem.equipped;
                if (bought && !selectableShopItem.locked)
                {
                    _equippedButton.SetActive(equipped);
                    _equipButton.SetActive(!equipped);
                    _buyButton.SetActive(false);
                    _unbuyableButton.SetActive(false);
                }
                else
                {
                    _equippedButton.SetActive(false);
                    _equipButton.SetActive(false);
                }

                _boughtHighlightObject = _itemBought;
            }
            else
            {
                _equipButton.SetActive(false);
                _equippedButton.SetActive(false);
            }

            if (shopItemRenderer.shopItem is UpgradableShopItem)
            {
                UpgradableShopItem upgradableShopItem = shopItemRenderer.shopItem as UpgradableShopItem;

                UpgradeLevels upgradeLevels = null;
                // Exactly three costs pick the three-step widget; any other length uses the
                // six-step one.
                if (upgradableShopItem.costs.Length == 3)
                {
                    _levels3.SetActive(true);
                    _levels6.SetActive(false);
                    upgradeLevels = _levels3.GetComponent<UpgradeLevels>();
                }
                else
                {
                    _levels6.SetActive(true);
                    _levels3.SetActive(false);
                    upgradeLevels = _levels6.GetComponent<UpgradeLevels>();
                }

                upgradeLevels.varName = upgradableShopItem.varName;

                // Null at level 0, so nothing pulses then. After the first upgrade it is the first
                // indicator.
                _boughtHighlightObject = upgradeLevels.currentLevelObject;

                // Shown when the level equals the number of costs.
                _maxedOutButton.SetActive(upgradableShopItem.maxedOut);
            }
            else
            {
                _levels3.SetActive(false);
                _levels6.SetActive(false);
                _maxedOutButton.SetActive(false);
            }
        }
        else
        {
            _itemName.text = Singleton<LanguageManager>.Instance.GetById("SHOP_SELECT_TITLE");
            _itemDescription.text = Singleton<LanguageManager>.Instance.GetById("SHOP_SELECT_DESCRIPTION");
            _levels3.SetActive(false);
            _levels6.SetActive(false);
            _buyButton.SetActive(false);
            _unbuyableButton.SetActive(false);
            _equipButton.SetActive(false);
            _equippedButton.SetActive(false);
            _maxedOutButton.SetActive(false);
            _lockedButton.SetActive(false);
            _itemBought.SetActive(false);
        }
    }

    private void _ShowBoughtHighlight()
    {
        // Null when the current item has no highlight target.
        if (_boughtHighlightObject != null)
        {
            _boughtHighlightObject.SetActive(true);
            _boughtHighlightObject.GetComponent<BoughtHighlight>().ShowBoughtHighlight();
        }
    }

    private void _HandleBack(BaseEvent evt)
    {
        // BACK is ignored while more than one popup is open.
        if (Singleton<PopupManager>.Instance.openPopupCount <= 1)
        {
            // Listeners are removed before closing, so a later BACK cannot reach this popup again.
            _RemoveEventListeners();
            if (Singleton<MissionManager>.Instance.hasMissionsToFinish)
            {
                // Pending mission results take precedence over returning to the saved state.
                Singleton<StateManager>.Instance.state = "MISSION_UPDATE";
            }
            else
            {
                Singleton<StateManager>.Instance.state = _prevState;
            }
            Singleton<PopupManager>.Instance._CloseTopPopup();
        }
    }

    private void _HandleRemoveAdsUpdate(BaseEvent evt)
    {
        // Acts only once the remove-ads value is true. It removes the banner, moves every list
        // back up to y 0 and hides the banner ad.
        if (Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads") && Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads"))
        {
            if (_removeAdsRendererObject != null)
            {
                Destroy(_removeAdsRendererObject);
            }
            foreach (ShopListRenderer shopListRenderer in _shopListRenderers)
            {
                Vector3 newPos = shopListRenderer.transform.localPosition;
                newPos.y = 0;
                shopListRenderer.transform.localPosition = newPos;
            }

            _HideAd();
        }
    }

    private void _HandleItemSelected(ShopListItemRenderer newSelectedItem)
    {
        if (_selectedItem != null)
        {
            _selectedItem.selected = false;
        }

        // Selecting the item that is already selected toggles it off, leaving nothing selected and
        // the default prompt shown.
        if (newSelectedItem != _selectedItem)
        {
            _selectedItem = newSelectedItem;
        }
        else
        {
            _selectedItem = null;
        }

        if (_selectedItem != null)
        {
            _selectedItem.selected = true;
        }

        _UpdateContext(_selectedItem);
    }

    private void _HandleItemUpdated(ShopListItemRenderer shopItemRenderer)
    {
        // Updates from unselected items are ignored, because the panel shows only the selected
        // one.
        if (shopItemRenderer == _selectedItem)
        {
            _UpdateContext(shopItemRenderer);
        }
    }

    private void _HandleBuyClick(UIDelegateButton uiDelegateButton, object data)
    {
        if (_selectedItem is BuyableShopListItemRenderer)
        {
            ((BuyableShopListItemRenderer) _selectedItem).BuyItem();
            // The panel is refreshed before the highlight so the target matches the new state; an
            // upgrade from level 0 to 1 now pulses the first level indicator.
            _UpdateContext(_selectedItem);
            _ShowBoughtHighlight();
        }
    }

    private void _HandleEquipClick(UIDelegateButton uiDelegateButton, object data)
    {
        if (_selectedItem is SelectableShopListItemRenderer)
        {
            ((SelectableShopListItemRenderer) _selectedItem).EquipItem();
            // The refresh swaps the equip button for the equipped one.
            _UpdateContext(_selectedItem);
        }
    }

    private void _HandleStartTyping()
    {
        if (!_wizardTalking)
        {
            _wizardTalking = true;
            _wizardAnimator.Play("talking");
        }
    }

    private void _HandleStopTyping()
    {
    }

    private void _HandleWizardAnimationCompleted()
    {
        _wizardTalking = false;
        // Any completed animation, talking or idle, clears the flag and restarts idle.
        _wizardAnimator.Play("idle");
    }
}
