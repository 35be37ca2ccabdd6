/*
 * Popup shown for a coin shortfall. On Start it builds the "InsufficientCoins" menu inside a
 * scrollable sub-menu prefab, hides its back button, anchors the button to the top GUI camera and
 * listens for BACK. If the store is available but its data is not loaded, it starts loading that
 * data. When opened, it decides whether the back button is active and slides it in from above; on
 * close it slides it out. OnDestroy stops the button's tween and drops the BACK listener.
 */
using UnityEngine;
using System.Collections;

public class InsufficientCoinsPopup : BasePopup
{
    /// <summary>
    /// Local y values the button moves between: 33 is the hidden spot above the corner, and -28 is
    /// where it rests while visible.
    /// </summary>
    private const float _BACK_BUTTON_Y_POSITION_HIDDEN = 33f;
    private const float _BACK_BUTTON_Y_POSITION_VISIBLE = -28f;
    private GameObject _backButton;

    private void Start()
    {
        MenuGroup menuGroup = Singleton<MenuManager>.Instance.GetMenuByName("InsufficientCoins");
        _ShowSubMenu(menuGroup);

        _backButton = WBTools.FindChildByName(gameObject, "TopLeft/Back Button");
        _backButton.SetActive(false);

        //set the anchor of the back button to the corresponding camera
        UIAnchor backButtonAnchor = WBTools.FindInChildrenByName<UIAnchor>(gameObject, "TopLeft");
        backButtonAnchor.uiCamera = GameObject.Find("TopGUICamera").GetComponent<Camera>();

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BACK, _HandleBack);

        // Loading is skipped once the data is loaded, so reopening the popup does not request it
        // again.
        if (Singleton<InAppPurchaseManager>.Instance.isAvailable && !Singleton<InAppPurchaseManager>.Instance.dataLoaded)
        {
            Singleton<InAppPurchaseManager>.Instance.LoadData();
        }
    }

    private void OnDestroy()
    {
        iTween.Stop(_backButton);
        _RemoveEventListeners();
    }

    public override void HandlePopupOpened()
    {
        base.HandlePopupOpened();
        // The button is active only outside the SUB_MENU and MENU states. The slide below still
        // runs on it either way.
        if (Singleton<StateManager>.Instance.state != "SUB_MENU" && Singleton<StateManager>.Instance.state != "MENU")
        {
            _backButton.SetActive(true);
        }
        else
        {
            _backButton.SetActive(false);
        }
        _ShowBackButton();
    }

    public override void HandlePopupClose()
    {
        base.HandlePopupClose();
        _HideBackButton();
    }

    private void _ShowBackButton()
    {
        _MoveBackButton(_BACK_BUTTON_Y_POSITION_HIDDEN, _BACK_BUTTON_Y_POSITION_VISIBLE);
    }

    private void _HideBackButton()
    {
        _MoveBackButton(_BACK_BUTTON_Y_POSITION_VISIBLE, _BACK_BUTTON_Y_POSITION_HIDDEN);
    }

    private void _MoveBackButton(float yFrom, float yTo)
    {
        // Stopping the running tween and snapping y to the start value keeps a quick open and
        // close from starting mid-way or fighting the previous tween.
        iTween.Stop(_backButton);
        Vector3 initialPosition = _backButton.transform.localPosition;
        initialPosition.y = yFrom;
        _backButton.transform.localPosition = initialPosition;

        Hashtable tweenData = new Hashtable();
        tweenData.Add("time", 0.3);
        tweenData.Add("islocal", true);
        // Uses unscaled time, so the slide still plays when the game's time scale is reduced.
        tweenData.Add("ignoretimescale", true);
        tweenData.Add("y", yTo);
        tweenData.Add("easetype", iTween.EaseType.easeOutExpo);
        iTween.MoveTo(_backButton, tweenData);
    }

    private void _RemoveEventListeners()
    {
        // Skipped when no event manager instance exists.
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACK, _HandleBack);
        }
    }

    private void _ShowSubMenu(MenuGroup menuGroup)
    {
        GameObject popupObject = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("SubMenuWithScrollbar"));

        //background height
        if (menuGroup.backgroundHeight > 0)
        {
            GameObject background = WBTools.FindChildByName(popupObject, "ScrollBackground");
            if (background != null)
            {
                Vector3 backgroundScale = background.transform.localScale;
                backgroundScale.y = (float) menuGroup.backgroundHeight;
                background.transform.localScale = backgroundScale;
            }
        }

        //draggable panel
        GameObject content = popupObject.GetComponentInChildren<UIRelativeTable>().gameObject;
        // The SubMenu goes on the object holding the UIRelativeTable. When a scroll view exists,
        // it is handed over as the draggable panel before the entries are created.
        SubMenu subMenu = content.AddComponent<SubMenu>();
        UIScrollView scrollView = popupObject.GetComponentInChildren<UIScrollView>();
        if (scrollView != null)
        {
            subMenu.draggablePanel = scrollView;
        }

        subMenu.CreateSubMenu(menuGroup);
    }

    private void _HandleBack(BaseEvent evt)
    {
        // Closes this popup object on any BACK event.
        Singleton<PopupManager>.Instance.ClosePopup(gameObject);
    }
}
