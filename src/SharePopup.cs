/*
 * Popup that shows the captured screenshot resized to the capture area's aspect ratio. It can save
 * the screenshot to the device gallery. It registers menu event listeners, wires its close button,
 * and announces itself with a SHARE_TOWER event once setup is done. A curtain handler toggles the
 * screenshot's visibility on successive curtain-closed events.
 */
using UnityEngine;

public class SharePopup : BasePopup {
  private const string _URL = "http://towergame.example/play";

  private string _screenshotPath;
  private GameObject _screenshotObject;

  protected UIButtonDelegate _closeButtonDelegate;
  protected GameObject _cameraRollButton;
  protected GameObject _closeButton;

  public SharePopup() {
  }

  protected override void _Init() {
    // The path is kept for the gallery save, which copies the file at this path.
    _screenshotPath = Singleton<ScreenshotManager>.Instance.screenshotFilePath;

    _ShowScreenshot();

    Singleton<EventManager>.Instance.AddEventListener(MenuEvent.CAMERA_ROLL, _HandleCameraRoll);

    // The share listeners are added only when social features are enabled in SettingsManager.
    if (Singleton<SettingsManager>.Instance.useSocialFeatures) {
      // Add social features listeners
      Singleton<EventManager>.Instance.AddEventListener(MenuEvent.SHARE_FACEBOOK, _HandleShareWithoutUI);
      Singleton<EventManager>.Instance.AddEventListener(MenuEvent.SHARE_TWITTER, _HandleShareWithUI);
    }

    _cameraRollButton = WBTools.FindChildByName(gameObject, "CRButton");

    // Setup done and close button
    _closeButton = WBTools.FindChildByName(gameObject, "NoButton");
    _closeButtonDelegate = _closeButton.AddComponent<UIButtonDelegate>();
    _closeButtonDelegate.OnClickEvent += _HandleCloseClick;
    // Set after the click handler is attached, so clicks on the button's children also close the
    // popup.
    _closeButtonDelegate.includeChildren = true;

    // Dispatched last, so listeners see a popup that is already fully set up.
    Singleton<EventManager>.Instance.DispatchEvent(new MenuEvent(MenuEvent.SHARE_TOWER, null));
  }

  private void OnDestroy() {
    _RemoveEventListeners();
  }

  private void _RemoveEventListeners() {
    // The event manager is only touched if it still exists.
    if (Singleton<EventManager>.exists) {
      Singleton<EventManager>.Instance.RemoveEventListener(MenuEvent.CAMERA_ROLL, _HandleCameraRoll);
      Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleSecondCurtainClosed);
    }

    _closeButtonDelegate.OnClickEvent -= _HandleCloseClick;
  }

  private void _ShowScreenshot() {
    // Show the screenshot and resize it correctly for potentially different screen width/ration
    var container = WBTools.FindChildByName(gameObject, "ScreenshotContainer");
    var frame = WBTools.FindChildByName(container, "ScreenshotFrame").GetComponent<UISprite>();
    _screenshotObject = WBTools.FindChildByName(container, "Screenshot");

    var screenshotScale = _screenshotObject.transform.localScale;
    var frameSize = frame.localSize;

    var orgScreenshotHeight = screenshotScale.y;
    var orgContainerPos = container.transform.localPosition;

    // The frame's extra height around the screenshot is kept, so the frame can be rebuilt around
    // the new height.
    var orgFrameHeight = frameSize.y - screenshotScale.y;
    var scrRatioInv = screenshotScale.y / screenshotScale.x; // If perfectly sized, = current resolution height / width
    var captureRatioInv = Singleton<ScreenshotManager>.Instance.captureArea.height / Singleton<ScreenshotManager>.Instance.captureArea.width;
    // This keeps the screenshot's width and gives it the capture area's aspect ratio. Example:
    // scale 400x300 gives scrRatioInv 0.75; a capture area 800 wide and 900 high gives 1.125; the
    // new height is 1.125 / 0.75 * 300 = 450, which equals 400 * 1.125.
    var screenshotHeight = (captureRatioInv / scrRatioInv) * screenshotScale.y;

    screenshotScale.y = screenshotHeight;
    _screenshotObject.transform.localScale = screenshotScale;

    frameSize.y = screenshotHeight + orgFrameHeight;
    // Continuing the example, a frame 340 high has 40 of border, so it becomes 450 + 40 = 490,
    // cast to int.
    frame.height = (int)frameSize.y;

    // Offset the containter because of change in height
    orgContainerPos.y += 0.5f * (orgScreenshotHeight - screenshotHeight);
    container.transform.localPosition = orgContainerPos;

    // Use screenshot for completed towers
    _screenshotObject.renderer.material.mainTexture = Singleton<ScreenshotManager>.Instance.screenshot;
  }

  private void _HandleCameraRoll(BaseEvent evt) {
    _SaveToCameraRoll();
  }

  private void _SaveToCameraRoll() {
    // The name uses a month-day-year stamp with a 12-hour clock (hh).
    string name = "99Bricks_" + System.DateTime.Now.ToString("MMddyy_hhmmss");

    bool bSaved = EtceteraAndroid.saveImageToGallery(_screenshotPath, name);

    // The label changes only on a successful save. The button is disabled either way, so only one
    // save attempt is possible per popup.
    if (bSaved) {
      UILabel saveLabel = _cameraRollButton.GetComponentInChildren<UILabel>();
      saveLabel.text = LanguageManager.Gets("SAVED");
    }
      
    UIButton button = _cameraRollButton.GetComponent<UIButton>();
    button.isEnabled = false;
  }

  private void _HandleShareWithoutUI(BaseEvent evt) {
  }

  private void _HandleShareWithUI(BaseEvent evt) {
  }

  private void _HandleCloseClick(BaseEvent evt) {
    Singleton<PopupManager>.Instance._CloseTopPopup();
  }

  /// <summary>
  /// The first call hides the screenshot. The next call shows it again and unsubscribes, so the
  /// pair runs once.
  /// </summary>
  private void _HandleSecondCurtainClosed(BaseEvent evt) {
    if (_screenshotObject.activeSelf) {
      _screenshotObject.SetActive(false);
    } else {
      _screenshotObject.SetActive(true);
      Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleSecondCurtainClosed);
    }
  }
}
