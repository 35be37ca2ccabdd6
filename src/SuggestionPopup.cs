/*
 * A popup that shows one Suggestion: a random lesson number in the title, an optional name, a
 * title, a description and an image. For shop item suggestions it also shows a buy button priced
 * in coins for a BuyableShopItem, or with a formatted price for an InAppPurchase. HandlePopupOpen
 * finds the child widgets by path; a suggestion assigned before that is only stored and then shown
 * on open, while one assigned later is shown at once. A buy click either buys the shop item at
 * once, or starts an in-app purchase and listens on EventManager for success, failure or cancel.
 * Each of those handlers unsubscribes all three listeners and resets the buttons.
 */
using UnityEngine;

public class SuggestionPopup : BasePopup
{
    #region Private variables
    /// <summary>
    /// Bounds for Unity's integer Random.Range, whose maximum is exclusive, so the lesson number
    /// runs from 99 to 999.
    /// </summary>
    private const int           _MIN_LESSON             = 99;
    private const int           _MAX_LESSON             = 1000;

    private Suggestion          _suggestion             = null;
    /// <summary>
    /// Item behind a shop item suggestion, set in _UpdateContent; _HandleBuyClick branches on its
    /// runtime type and does nothing while it is null.
    /// </summary>
    private ShopItem            _item                   = null;

    /// <summary>
    /// All widget fields stay null until HandlePopupOpen looks them up.
    /// </summary>
    private UILabel             _popupTitleLabel        = null;
    private UILabel             _nameLabel              = null;
    private GameObject          _nameObject             = null;
    private GameObject          _imageContainer         = null;
    private UILabel             _titleLabel             = null;
    private UILabel             _descriptionLabel       = null;
    private GameObject          _buyButton              = null;
    private UIButtonDelegate    _buyButtonDelegate      = null;
    private UILabel             _buyLabel               = null;
    private GameObject          _iconContainer          = null;
    private UILabel             _salePriceLabel         = null;
    private GameObject          _coin                   = null;
    private UILabel             _iapPriceLabel          = null;
    private GameObject          _cancelButton           = null;
    private UILabel             _cancelLabel            = null;
    private GameObject          _continueButton         = null;
    private UILabel             _continueLabel          = null;
    #endregion

    /// <summary>
    /// The setter goes through _SetSuggestion so the view refreshes whenever the widgets have
    /// already been found.
    /// </summary>
    public Suggestion suggestion{
        get{
            return _suggestion;
        }
        set{
            _SetSuggestion(value);
        }
    }

    public override void HandlePopupOpen()
    {
        base.HandlePopupOpen();

        // Each widget is found by its path under the popup, so renaming or moving a child in the
        // prefab breaks the matching lookup.
        _popupTitleLabel        = WBTools.FindInChildrenByName<UILabel>(gameObject, "Background/RedDivider/PopupTitleLabel");
        _nameObject             = WBTools.FindChildByName(gameObject, "Content/Name");
        _nameLabel              = WBTools.FindInChildrenByName<UILabel>(gameObject, "Content/Name/NameLabel");
        _imageContainer         = WBTools.FindChildByName(gameObject, "Content/ImageContainer");
        _titleLabel             = WBTools.FindInChildrenByName<UILabel>(gameObject, "Content/TitleLabel");
        _descriptionLabel       = WBTools.FindInChildrenByName<UILabel>(gameObject, "Content/DescriptionLabel");
        _buyButton              = WBTools.FindChildByName(gameObject, "BuyButton");
        // A UIButtonDelegate is added on every open, and the click handler attached here is
        // detached in HandlePopupClose.
        _buyButtonDelegate = _buyButton.AddComponent<UIButtonDelegate>();
        _buyButtonDelegate.OnClickEvent += _HandleBuyClick;
        _buyButtonDelegate.includeChildren = true;
        _buyLabel               = WBTools.FindInChildrenByName<UILabel>(_buyButton, "BuyLabel");
        _iconContainer          = WBTools.FindChildByName(_buyButton, "IconContainer");
        _salePriceLabel         = WBTools.FindInChildrenByName<UILabel>(_buyButton, "SalePrice");
        _coin                   = WBTools.FindChildByName(_buyButton, "Coin");
        _iapPriceLabel          = WBTools.FindInChildrenByName<UILabel>(_buyButton, "IAPPrice");
        _cancelButton           = WBTools.FindChildByName(gameObject, "CancelButton");
        _cancelLabel            = WBTools.FindInChildrenByName<UILabel>(_cancelButton, "Label");
        _continueButton         = WBTools.FindChildByName(gameObject, "ContinueButton");
        _continueLabel          = WBTools.FindInChildrenByName<UILabel>(_continueButton, "Label");
        // The continue text is fixed; the cancel text is chosen per suggestion type in
        // _UpdateContent.
        _continueLabel.text     = Singleton<LanguageManager>.Instance.GetById("SUGGESTION_CONTINUE");

        // Handles a suggestion assigned before opening, when _SetSuggestion skipped the update
        // because the widgets were not yet found.
        if (_suggestion != null)
        {
            _UpdateContent();
        }
    }

    public override void HandlePopupClose()
    {
        // Detaches the click handler and any pending purchase listeners before the base close
        // runs.
        _buyButtonDelegate.OnClickEvent -= _HandleBuyClick;

        _RemoveIAPEventListeners();

        base.HandlePopupClose();
    }

    private void _SetSuggestion(Suggestion suggestionIn)
    {
        _suggestion = suggestionIn;

        // _popupTitleLabel serves as the sign that HandlePopupOpen has run; before that, only the
        // field is stored.
        if (_popupTitleLabel != null)
        {
            _UpdateContent();
        }
    }

    private void _UpdateContent()
    {
        // A new number is drawn on each update. Example: if Random.Range returns 312, each
        // "{LESSON}" in the localized title becomes "312".
        _popupTitleLabel.text = LanguageManager.Gets("SUGGESTION_POPUP_TITLE").Replace("{LESSON}", Random.Range(_MIN_LESSON, _MAX_LESSON).ToString());

        // The name row is hidden when the suggestion has no name.
        if (!string.IsNullOrEmpty(_suggestion.name))
        {
            _nameLabel.text = _suggestion.name;
            _nameObject.SetActive(true);
        }
        else
        {
            _nameObject.SetActive(false);
        }

        _titleLabel.text = _suggestion.title;
        _descriptionLabel.text = _suggestion.description;

        // The image prefab is resolved by name through ResourceManager, loaded from Resources and
        // added under _imageContainer; when no path is returned, no image is added.
        string resourcePath = Singleton<ResourceManager>.Instance.GetResourceByName(_suggestion.imageResourceName);

        if (resourcePath != null){
            GameObject go = NGUITools.AddChild(_imageContainer, Resources.Load(resourcePath, typeof(GameObject)) as GameObject);
            // Destroys every UIPanel found in the container and in the new child, including any
            // the loaded prefab brings with it.
            _RemoveUIPanels(_imageContainer);
            _RemoveUIPanels(go);
        }

        // Shop item suggestions show buy and cancel; any other suggestion shows only continue. A
        // shop suggestion that is neither buyable nor an in-app purchase leaves _item as it was.
        if (suggestion is ShopItemSuggestion)
        {
            if (suggestion is BuyableShopItemSuggestion){
                BuyableShopItemSuggestion buyableSuggestion = suggestion as BuyableShopItemSuggestion;
                BuyableShopItem buyableItem = buyableSuggestion.buyableShopItem;
                _item = buyableItem;
                
                _buyLabel.text = buyableSuggestion.buyButtonText;
                
                // The coin price comes from GetPrice and is shown next to the coin icon.
                _salePriceLabel.text = buyableItem.GetPrice().ToString();
                
                _cancelLabel.text   = Singleton<LanguageManager>.Instance.GetById("SUGGESTION_CANCEL");
                
                // The icon resource is looked up as the item's varName plus "_ICON".
                resourcePath = Singleton<ResourceManager>.Instance.GetResourceByName(buyableItem.varName + "_ICON");
                if (resourcePath != null){
                    GameObject go = NGUITools.AddChild(_iconContainer, Resources.Load(resourcePath, typeof(GameObject)) as GameObject);
                    _RemoveUIPanels(_iconContainer);
                    _RemoveUIPanels(go);
                }
                
                // Coin price shown and IAP price hidden; the in-app branch below does the reverse.
                _coin.SetActive(true);
                _salePriceLabel.gameObject.SetActive(true);
                _iapPriceLabel.gameObject.SetActive(false);
            }
            else if (suggestion is InAppPurchaseSuggestion)
            {
                InAppPurchaseSuggestion iapSuggestion = suggestion as InAppPurchaseSuggestion;
                InAppPurchase iap = iapSuggestion.inAppPurchase;
                _item = iap;
                
                _buyLabel.text = iapSuggestion.buyButtonText;
                
                _iapPriceLabel.text = iap.formattedPrice;
                
                // In-app purchases use a different cancel text key from coin purchases.
                _cancelLabel.text = Singleton<LanguageManager>.Instance.GetById("SUGGESTION_CANCEL_IAP");
                
                resourcePath = Singleton<ResourceManager>.Instance.GetResourceByName(iap.varName + "_ICON");
                if (resourcePath != null){
                    GameObject go = NGUITools.AddChild(_iconContainer, Resources.Load(resourcePath, typeof(GameObject)) as GameObject);
                    _RemoveUIPanels(_iconContainer);
                    _RemoveUIPanels(go);
                }

                _coin.SetActive(false);
                _salePriceLabel.gameObject.SetActive(false);
                _iapPriceLabel.gameObject.SetActive(true);
            }

            _buyButton.SetActive(true);

            _cancelButton.SetActive(true);
            _continueButton.SetActive(false);
        }
        else
        {
            _buyButton.SetActive(false);

            _cancelButton.SetActive(false);
            _continueButton.SetActive(true);
        }
    }

    private void _RemoveUIPanels(GameObject go)
    {
        // GetComponentsInChildren includes go itself, so a panel on the root is removed too.
        UIPanel[] panels = go.GetComponentsInChildren<UIPanel>();
        foreach (UIPanel panel in panels)
        {
            Destroy(panel);
        }
    }

    #region IAP event listeners
    private void _RemoveIAPEventListeners()
    {
        // EventManager可能会在游戏退出时 先于此类被Destroy, 造成Exception
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(InAppPurchaseEvent.PURCHASE_SUCCESS,   _HandlePurchaseSuccess);
            Singleton<EventManager>.Instance.RemoveEventListener(InAppPurchaseEvent.PURCHASE_FAILED,    _HandlePurchaseFailed);
            Singleton<EventManager>.Instance.RemoveEventListener(InAppPurchaseEvent.PURCHASE_CANCELLED, _HandlePurchaseCancelled);
        }
    }
    #endregion

    /// <summary>
    /// With true, buy is disabled, cancel hidden and continue shown; with false, buy is enabled
    /// again and cancel replaces continue.
    /// </summary>
    private void _UpdateButtons(string buyButtonLabel, bool purchaseCompleted)
    {
        _buyLabel.text = buyButtonLabel;
        UIImageButton imgButton = _buyButton.GetComponent<UIImageButton>();
        imgButton.isEnabled = !purchaseCompleted;

        _cancelButton.SetActive(!purchaseCompleted);
        _continueButton.SetActive(purchaseCompleted);
    }

    #region event handlers
    private void _HandleBuyClick(BaseEvent evt)
    {
        if (_item != null)
        {
            // Buy is disabled at once so a second click cannot start another purchase before this
            // one resolves.
            UIImageButton imgButton = _buyButton.GetComponent<UIImageButton>();
            imgButton.isEnabled     = false;

            // if it is BuyableShopItem, buy it right away
            if (_item is BuyableShopItem)
            {
                BuyableShopItem buyableShopItem = (BuyableShopItem)_item;
                buyableShopItem.Buy();

                // A direct purchase completes on the spot, so the bought text and continue button
                // are shown right away.
                BuyableShopItemSuggestion buyableSuggestion = (BuyableShopItemSuggestion)suggestion;
                _UpdateButtons(buyableSuggestion.boughtText, true);
            }
            // if it is InAppPurchase, start purchase flow
            else if (_item is InAppPurchase)
            {
                // Listeners are added before MakePurchase so an event dispatched while it runs is
                // not missed.
                Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseEvent.PURCHASE_SUCCESS,   _HandlePurchaseSuccess);
                Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseEvent.PURCHASE_FAILED,    _HandlePurchaseFailed);
                Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseEvent.PURCHASE_CANCELLED, _HandlePurchaseCancelled);

                InAppPurchase iap = (InAppPurchase)_item;
                // make the purchase
                iap.MakePurchase();
            }
        }
    }

    #region IAP event handlers
    // 购买成功更新提示文字如“已购买，可在武器架里查看”
    // 并隐藏cancel按钮显示continue按钮
    private void _HandlePurchaseSuccess(BaseEvent evt)
    {
        // Unsubscribes first so a later purchase event cannot reach this popup, then shows the
        // bought text and continue.
        _RemoveIAPEventListeners();

        InAppPurchaseSuggestion iapSuggestion = (InAppPurchaseSuggestion)suggestion;
        _UpdateButtons(iapSuggestion.boughtText, true);
    }

    // 退回至购买前状态，buyButton恢复可点击状态
    private void _HandlePurchaseFailed(BaseEvent evt)
    {
        // A failure returns the popup to its pre-purchase state, with the original buy text and
        // the buy button clickable again.
        _RemoveIAPEventListeners();

        InAppPurchaseSuggestion iapSuggestion = (InAppPurchaseSuggestion)suggestion;
        _UpdateButtons(iapSuggestion.buyButtonText, false);
    }

    private void _HandlePurchaseCancelled(BaseEvent evt)
    {
        // A cancel is handled exactly like a failure.
        _RemoveIAPEventListeners();

        InAppPurchaseSuggestion iapSuggestion = (InAppPurchaseSuggestion)suggestion;
        _UpdateButtons(iapSuggestion.buyButtonText, false);
    }
    #endregion
    #endregion
}
