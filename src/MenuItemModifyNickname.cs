/*
 * Lets the player edit their nickname with the on-screen keyboard. Start shows the stored
 * "NICKNAME" and hooks the confirm button to open the keyboard. OnGUI then polls the keyboard,
 * mirrors its text (trimmed to 7 characters) into the label, and saves the name when input is
 * done.
 */
using UnityEngine;

public class MenuItemModifyNickname : MonoBehaviour {

	UILabel label;
	UnityEngine.TouchScreenKeyboard keyboard;
	void Start () {
		label = (UILabel) gameObject.transform.FindChild("NicknameInput").FindChild("Label").GetComponent(typeof(UILabel));
		label.text = Singleton<VarManager>.Instance.GetVar<string>("NICKNAME");
		(gameObject.transform.FindChild("BtnConfirm").GetComponent(typeof(ShopBtn)) as ShopBtn).OnBtnClick += new ShopBtn.BtnEvent( ModifyNickname );
		(gameObject.transform.FindChild("BtnConfirm").GetComponent(typeof(UIButton)) as UIButton).isEnabled = false;
	}
	
	void ModifyNickname(){
		// The keyboard opens pre-filled with the label's current text. It stays referenced until
		// OnGUI sees it done.
		keyboard = TouchScreenKeyboard.Open(label.text);
	}
	
	void OnGUI() {
		// OnGUI can run several times per frame, and the keyboard is polled on every call while
		// one is open.
		if (keyboard != null) {
			label.text = TrimString(keyboard.text);
			if( keyboard.done ){
				// The trimmed label text, not the raw keyboard text, is what gets stored and
				// passed to RalmeTor.SetSelfInfo.
				Singleton<VarManager>.Instance.SetVar<string>("NICKNAME", label.text);
				RalmeTor.SetSelfInfo( label.text, string.Empty, -1, null, null );
				// Clearing the reference stops the polling until the next click.
				keyboard=null;
			}
		}
	}
	
	string TrimString(string sOriginal){
		int MAXLEN = 7;
		// For example, "ABCDEFGHIJ" becomes "ABCDEFG". Text of seven characters or fewer is
		// returned unchanged.
		if ( sOriginal.Length > MAXLEN ){
			return sOriginal.Substring( 0, MAXLEN );
		}
		return sOriginal;
	}
}
