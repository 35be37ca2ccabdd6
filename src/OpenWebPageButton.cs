/*
 * Reads a URL from the var named by the picked var plus "Url", so a pick of "Help" reads
 * "HelpUrl". On click it opens that URL in an Android web view and dispatches WEBPAGE_OPENED with
 * the picked name. The URL is read once in Start, so later var changes are not seen.
 */
using UnityEngine;

public class OpenWebPageButton : MonoBehaviour
{
	// PUBLIC MEMBERS ===============================
	
	public VarPicker varPicker = new VarPicker();	
	
	// PROTECTED MEMBERS ============================
	protected string _url;

	// UNITY FUNCTIONS ==============================

	protected void Start()
	{
		_GenerateUrl();
	}

	// PROTECTED METHODS ============================

	protected virtual void _GenerateUrl()
	{
		_url = Singleton<VarManager>.Instance.GetVarString(varPicker.selected + "Url");
	}

	protected virtual void OnClick()
	{
		EtceteraAndroid.showWebView(_url);
		Singleton<EventManager>.Instance.DispatchEvent(new MenuEvent(MenuEvent.WEBPAGE_OPENED, varPicker.selected));
	}
}
