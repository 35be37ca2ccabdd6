using UnityEngine;

/// <summary>
/// Sub-menu row of a ShopItem: its name and description in the "NameLabel" and "DescriptionLabel"
/// children (when the row has them), its icon in "IconContainer", refreshed when the item's var
/// changes. A click raises OnClickEvent with this renderer as the data.
/// </summary>
public class ShopItemRenderer : MenuItemRenderer
{
	public event DelegateEventHandler OnClickEvent;

	private UILabel _itemName;
	private UILabel _itemDescription;
	private GameObject _selectGraphic;
	private UIButtonDelegate _buttonDelegate;
	private bool _selected;

	public UILabel itemName {
		get { return _itemName; }
	}

	public UILabel itemDescription {
		get { return _itemDescription; }
	}

	/// <summary>
	/// Shows the "SelectGraphic" child while selected.
	/// </summary>
	public bool selected {
		get { return _selected; }
		set {
			_selected = value;
			if (_selectGraphic != null) {
				_selectGraphic.SetActive(_selected);
			}
		}
	}

	protected ShopItem _shopItem {
		get { return _menuItem as ShopItem; }
	}

	protected override void _Init()
	{
		base._Init();
		_itemName = WBTools.FindInChildrenByName<UILabel>(gameObject, "NameLabel");
		_itemDescription = WBTools.FindInChildrenByName<UILabel>(gameObject, "DescriptionLabel");
		_selectGraphic = WBTools.FindChildByName(gameObject, "SelectGraphic");
		selected = _selected;

		_buttonDelegate = gameObject.AddComponent<UIButtonDelegate>();
		_buttonDelegate.OnClickEvent += _HandleClick;
		Singleton<EventManager>.Instance.AddEventListener(_shopItem.varName, _HandleVarChange);

		_AddIcon();
	}

	protected override void _Cleanup()
	{
		if (_buttonDelegate != null) {
			_buttonDelegate.OnClickEvent -= _HandleClick;
		}
		if (Singleton<EventManager>.exists && _shopItem != null) {
			Singleton<EventManager>.Instance.RemoveEventListener(_shopItem.varName, _HandleVarChange);
		}
	}

	public override void SetData(DataItem item)
	{
		_menuItem = item;
		if (_itemName != null) {
			_itemName.text = _shopItem.itemName;
		}
		if (_itemDescription != null) {
			_itemDescription.text = _shopItem.itemDescription;
		}
	}

	/// <summary>
	/// The icon is the resource named after the item's varName plus "_ICON", if there is one.
	/// </summary>
	protected virtual void _AddIcon()
	{
		string iconPath = Singleton<ResourceManager>.Instance.GetResourceByName(_shopItem.varName + "_ICON");
		if (iconPath != null) {
			NGUITools.AddChild(WBTools.FindChildByName(gameObject, "IconContainer"), Resources.Load(iconPath, typeof(GameObject)) as GameObject);
		}
	}

	protected virtual void _HandleVarChange(BaseEvent evt)
	{
		SetData(_menuItem);
	}

	private void _HandleClick(BaseEvent evt)
	{
		if (OnClickEvent != null) {
			OnClickEvent(new BaseEvent("OnClick", this));
		}
	}
}
