/*
 * When clicked, logs a "Share" tag with the name of one of two handled share types. Any other
 * share type does nothing.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour {
  public ShareType shareType;

  private void OnClick() {
    switch (shareType) {
      case ShareType.WeChat: // 微信
        NELogger.TagLog("Share", "WeChat");
        break;
      case ShareType.WeChatAndRalmeTor: // 微信朋友圈
        NELogger.TagLog("Share", "WeChatAndRalmeTor");
        break;
    }
  }

}
