/*
 * Popup that builds the "Stats" menu inside a scrollable submenu. While open, it switches the game
 * state to "MENU". A back event closes it and restores the previous state, but only when it is the
 * only open popup.
 */
using UnityEngine;

public class StatisticsPopup : BasePopup {
  private string _prevState;

  public StatisticsPopup() {
  }

  protected override void _Init() {
    // The previous state is saved here so that _HandleBack can restore it.
    _prevState = Singleton<StateManager>.Instance.state;
    Singleton<StateManager>.Instance.state = "MENU";

    Singleton<EventManager>.Instance.AddEventListener(GameEvent.BACK, _HandleBack);
    
    GameObject subMenuObject = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("SubMenuWithScrollbar"));
    GameObject panelObject = subMenuObject.GetComponentInChildren<UIRelativeTable>().gameObject;

    Vector3 pos = subMenuObject.transform.localPosition;
    // Only the y position is overridden. The prefab's x and z are kept.
    pos.y = 6f;
    subMenuObject.transform.localPosition = pos;

    SubMenu subMenu = panelObject.AddComponent<SubMenu>();

    var draggablePanel = subMenuObject.GetComponentInChildren<UIScrollView>();
    if (draggablePanel != null) {
      subMenu.draggablePanel = draggablePanel;
    }

    MenuGroup statsMenuGroup = Singleton<MenuManager>.Instance.GetMenuByName("Stats");

    subMenu.CreateSubMenu(statsMenuGroup);
  }

  protected override void _Cleanup() {
    base._Cleanup();

    _RemoveEventListeners();
  }

  private void _RemoveEventListeners() {
    if (Singleton<EventManager>.exists) {
      Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACK, _HandleBack);
    }
  }

  private void _HandleBack(BaseEvent evt) {
    // With more than one popup open, back does nothing here. Listeners are removed before the
    // state is restored and the popup closes.
    if (Singleton<PopupManager>.Instance.openPopupCount <= 1) {
      _RemoveEventListeners();
      Singleton<StateManager>.Instance.state = _prevState;

      Singleton<PopupManager>.Instance._CloseTopPopup();
    }
  }
}
