/*
 * Renders a menu divider whose label text comes from the MenuDivider's language ID. The label is
 * refreshed on each SELECTED_LANGUAGE event so it follows language switches.
 */
using UnityEngine;

public class DividerRenderer : MenuItemRenderer
{
	protected UILabel _label;

	protected override void _Init()
	{
		base._Init();
		_label = WBTools.FindInChildrenByName<UILabel>(this.gameObject, "Label");
		Singleton<EventManager>.Instance.AddEventListener("SELECTED_LANGUAGE", _UpdateLabel);
		WBTools.AddFontChanger(this.gameObject);
	}

	public override void SetData (DataItem item)
	{
		// Ignores its argument and reads the divider from _menuItem, which Init already stored.
		_UpdateLabel();
	}

	protected override void _Cleanup ()
	{
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener("SELECTED_LANGUAGE", _UpdateLabel);
		}
	}

	private void _UpdateLabel(BaseEvent e=null){
		// The null default lets this serve both as an event handler and as a direct call.
		_label.text = Singleton<LanguageManager>.Instance.GetById(divider.languageID);
	}

	protected MenuDivider divider {
		get { return _menuItem as MenuDivider; }
	}

	public override GameObject[] GetColliderContainers ()
		{
				// Returns the GameObject of each collider found under this object, one entry per
				// collider, so an object with two colliders appears twice.
				Collider[] list = this.gameObject.GetComponentsInChildren<Collider>();
				GameObject[] goList = new GameObject[list.Length];
				for (int i = 0; i < list.Length; i++)
						goList [i] = list [i].gameObject;
				return goList;
		}
}
