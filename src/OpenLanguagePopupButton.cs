/*
 * Opens the "LanguageSelect" popup when NGUI sends OnClick to this object.
 */
using UnityEngine;

public class OpenLanguagePopupButton : MonoBehaviour
{
	protected virtual void OnClick() 
	{
		Singleton<PopupManager>.Instance.openPopup("LanguageSelect", false);
	}
}
