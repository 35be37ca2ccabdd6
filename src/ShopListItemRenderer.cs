using UnityEngine;

/// <summary>
/// Row of a shop column: a "Button" to pick it, the "Content" with the item's icon and flags, and a
/// "SelectGraphic" shown while it is selected. Raises OnSelect when clicked and OnUpdated when the
/// item's var changes.
/// </summary>
public class ShopListItemRenderer : MenuItemRenderer
{
	public delegate void ShopListItemRendererHandler(ShopListItemRenderer shopListItemRenderer);

	public event ShopListItemRendererHandler OnSelect;
	public event ShopListItemRendererHandler OnUpdated;

	protected GameObject _button;
	protected GameObject _content;
	protected GameObject _selectGraphic;

	private UIButtonDelegate _buttonDelegate;
	private bool _selected;

	public ShopItem shopItem {
		get { return _menuItem as ShopItem; }
	}

	public bool selected {
		get { return _selected; }
		set {
			_selected = value;
			_UpdateSelected();
			_UpdateFlags();
		}
	}

	protected override void _Init()
	{
		base._Init();
		_button = WBTools.FindChildByName(gameObject, "Button");
		_content = WBTools.FindChildByName(gameObject, "Content");
		_selectGraphic = WBTools.FindChildByName(gameObject, "SelectGraphic");
		_selectGraphic.SetActive(_selected);

		_buttonDelegate = _button.AddComponent<UIButtonDelegate>();
		_buttonDelegate.OnClickEvent += _HandleClick;
		Singleton<EventManager>.Instance.AddEventListener(shopItem.varName, _HandleVarChange);

		// The icon is the resource named after the item's varName plus "_ICON".
		string iconPath = Singleton<ResourceManager>.Instance.GetResourceByName(shopItem.varName + "_ICON");
		if (iconPath != null) {
			NGUITools.AddChild(_content, Resources.Load(iconPath, typeof(GameObject)) as GameObject);
		}
	}

	protected override void _Cleanup()
	{
		if (_buttonDelegate != null) {
			_buttonDelegate.OnClickEvent -= _HandleClick;
		}
		if (Singleton<EventManager>.exists && shopItem != null) {
			Singleton<EventManager>.Instance.RemoveEventListener(shopItem.varName, _HandleVarChange);
		}
	}

	public override void SetData(DataItem item)
	{
		_menuItem = item;
		_UpdateFlags();
	}

	protected virtual void _UpdateSelected()
	{
		_selectGraphic.SetActive(_selected);
	}

	/// <summary>
	/// Subclasses show the item's state on the row.
	/// </summary>
	protected virtual void _UpdateFlags()
	{
	}

	protected void _HandleVarChange(BaseEvent evt)
	{
		_UpdateFlags();
		if (OnUpdated != null) {
			OnUpdated(this);
		}
	}

	private void _HandleClick(BaseEvent evt)
	{
		if (OnSelect != null) {
			OnSelect(this);
		}
	}
}
