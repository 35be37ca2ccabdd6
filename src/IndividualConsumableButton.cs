/*
 * Buy button for a single consumable, chosen in the inspector by var name. Start finds the first
 * ConsumableShopItem in any menu group whose varName matches and fills the name and price labels.
 * It also hooks every UIButtonDelegate in the children, or one added to itself, and subscribes to
 * the var's event and to Coins. Coin changes cache whether the price is affordable. A click buys
 * and pulses the amount label when affordable; otherwise it disables the button and blinks a
 * background. Var updates show the owned count or a MAX text at the item's limit.
 */
using UnityEngine;

public class IndividualConsumableButton : MonoBehaviour
{
	// PUBLIC MEMBERS ===============================

	public VarPicker consumableVarName = new VarPicker();

	// PRIVATE MEMBERS ==============================

	private const int _UNBUYABLE_BLINK_AMOUNT = 2;
	/// <summary>
	/// Seconds between each show or hide step of the blink.
	/// </summary>
	private const float _UNBUYABLE_BLINK_TIME = 0.12f;

	private GameObject _unbuyableBackground;
	private UILabel _itemName;
	private UILabel _itemPrice;
	private UILabel _itemAmount;
	private UIButtonDelegate[] _buttonDelegates;
	/// <summary>
	/// Stays null when no menu item's varName matches the picked var.
	/// </summary>
	private ConsumableShopItem _item;

	/// <summary>
	/// Cached affordability, recomputed only in Start and on Coins events, not at click time.
	/// </summary>
	private bool _buyEnabled;

	/// <summary>
	/// The amount label's scale captured in Start; _BuyFeedback always tweens back to it.
	/// </summary>
	private Vector3 _origScale;

	// UNITY FUNCTIONS ==============================

	void Start()
	{
		_unbuyableBackground = WBTools.FindChildByName(gameObject, "UnbuyableBackground");
		_itemName = WBTools.FindInChildrenByName<UILabel>(gameObject, "ItemName");
		_itemPrice = WBTools.FindInChildrenByName<UILabel>(gameObject, "ItemPrice");
		_itemAmount = WBTools.FindInChildrenByName<UILabel>(gameObject, "ItemAmount");
		_origScale = _itemAmount.gameObject.transform.localScale;

		_buttonDelegates = gameObject.GetComponentsInChildren<UIButtonDelegate>();
		// Fallback so clicks on this object itself are still caught when no child carries a
		// delegate.
		if (_buttonDelegates.Length == 0) {
			_buttonDelegates = new UIButtonDelegate[] {
				gameObject.AddComponent<UIButtonDelegate>()
			};
		}

		foreach (MenuGroup group in Singleton<MenuManager>.Instance.menuGroups) {
			foreach (DataItem item in group.menuItems) {
				if (item is ConsumableShopItem) {
					ConsumableShopItem consumableItem = (ConsumableShopItem) item;

					if (consumableItem.varName == consumableVarName.selected) {
						_item = consumableItem;
						// This break leaves only the inner loop; the check below stops the outer
						// one once a match is found.
						break;
					}
				}
			}

			if (_item != null) break;
		}

		foreach (UIButtonDelegate buttonDelegate in _buttonDelegates) {
			buttonDelegate.OnClickEvent += _HandleClick;
		}

		Singleton<EventManager>.Instance.AddEventListener(consumableVarName.selected, _HandleVarUpdate);
		Singleton<EventManager>.Instance.AddEventListener("Coins", _HandleCoinsChanged);

		_unbuyableBackground.SetActive(false);

		// The var name doubles as the language ID for the item's display name.
		_itemName.text = Singleton<LanguageManager>.Instance.GetById(_item.varName);
		_itemPrice.text = _item.GetPrice().ToString();

		// Sets the initial state, since neither event may fire until coins or the count change.
		_HandleCoinsChanged(null);
		_HandleVarUpdate(null);
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener("Coins", _HandleCoinsChanged);
			Singleton<EventManager>.Instance.RemoveEventListener(consumableVarName.selected, _HandleVarUpdate);
		}

		foreach (UIButtonDelegate buttonDelegate in _buttonDelegates) {
			buttonDelegate.OnClickEvent -= _HandleClick;
		}
	}

	// PRIVATE METHODS ==============================

	private void _ShowUnbuyable()
	{
		UIImageButton imageButton = gameObject.GetComponent<UIImageButton>();
		// The button stays disabled for the whole blink and is re-enabled by the last blink step.
		imageButton.isEnabled = false;

		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.NOT_ENOUGH_COINS, null, 0f));

		StartCoroutine(_UnbuyableBlink(_UNBUYABLE_BLINK_AMOUNT));
	}

	/// <summary>
	/// Each step waits, toggles the background and starts a fresh coroutine for the rest. With a
	/// count of 2 and the background hidden, the steps are show, hide (1 left), show, hide (0
	/// left), then re-enable. That gives two flashes over 4 × 0.12 = 0.48 s.
	/// </summary>
	private System.Collections.IEnumerator _UnbuyableBlink(int remainingBlinkCount)
	{
		yield return new WaitForSeconds(_UNBUYABLE_BLINK_TIME);

		// The count only drops on a hide, so one count equals one full show-hide flash.
		if (_unbuyableBackground.activeInHierarchy) {
			_unbuyableBackground.SetActive(false);
			remainingBlinkCount--;
		} else {
			_unbuyableBackground.SetActive(true);
		}

		if (remainingBlinkCount > 0) {
			StartCoroutine(_UnbuyableBlink(remainingBlinkCount));
		} else {
			UIImageButton imageButton = gameObject.GetComponent<UIImageButton>();
			imageButton.isEnabled = true;
		}
	}

	private void _BuyFeedback()
	{
		// Doubles the label's x and y at once, then tweens back to the original scale over 0.4 s.
		_itemAmount.gameObject.transform.localScale = new Vector3(_origScale.x * 2, _origScale.y * 2, _origScale.z);
		iTween.ScaleTo(_itemAmount.gameObject, _origScale, 0.4f);
	}

	private void _HandleVarUpdate(BaseEvent evt=null)
	{
		int count = Singleton<VarManager>.Instance.GetVar<int>(consumableVarName.selected);
		UIImageButton imgButton = gameObject.GetComponent<UIImageButton>();

		// With a limit of 5: a count of 3 shows "x3" and enables the button, and a count of 5
		// shows the MAX text and disables it.
		if (count < _item.limit) {
			_itemAmount.text = "x" + count;
			imgButton.isEnabled = true;
		} else {
			_itemAmount.text = Singleton<LanguageManager>.Instance.GetById("MAX");
			imgButton.isEnabled = false;
		}
	}


	private void _HandleCoinsChanged(BaseEvent evt=null)
	{
		// A price equal to the coin balance counts as affordable.
		_buyEnabled = _item.GetPrice() <= Singleton<VarManager>.Instance.GetVar<int>("Coins");
	}

	private void _HandleClick(BaseEvent evt)
	{
		if (_buyEnabled) {
			_item.Buy();
			_BuyFeedback();
		} else {
			_ShowUnbuyable();
		}
	}
}
