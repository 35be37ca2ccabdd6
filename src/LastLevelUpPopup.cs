/*
 * Variant of the level-up popup that starts with an empty message and withholds the base message
 * animation. The first Next press fills in the message, slides the hidden silhouette down and the
 * coins and earned label up. Once the silhouette lands, a later press closes the popup through the
 * base handler.
 */
using UnityEngine;

public class LastLevelUpPopup : LevelUpPopup
{
	GameObject _legendSilhouette;
	bool _silhouetteShown;

	Vector3 _hiddenOffset = new Vector3(0, 1000, 0);
	
	public LastLevelUpPopup() : base()
	{

	}

	override protected void _InitGameObjects()
	{
		base._InitGameObjects();
		
		_legendSilhouette = WBTools.FindChildByName(gameObject, "LegendSilhouette");

		_legendSilhouette.transform.localPosition -= _hiddenOffset;
		_legendSilhouette.SetActive(false);
	}

	override protected void _InitContent()
	{
		base._InitContent();
		_title.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("LAST_LEVEL_UP_TITLE");
		_messageText.GetComponent<UILabel>().text = string.Empty;

		_wizardTitle.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("LAST_LEVEL_WIZARD_NAME");
	}

	/// <summary>
	/// Returning false keeps the base _InitAnimations from animating the still-empty message;
	/// _ShowSilhouette animates it instead.
	/// </summary>
	override protected bool _AnimateMessageImmediatly()
	{
		return false;
	}

	override protected void _HandleNext(UIDelegateButton uiDelegateButton, object data)
	{
		if (!_silhouetteShown)
		{
			_ShowSilhouette();
		}
		else
		{
			base._HandleNext(uiDelegateButton, data);
		}
	}

	void _ShowSilhouette()
	{
		_messageText.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("LAST_LEVEL_UP_MESSAGE");

		_legendSilhouette.SetActive(true);
		_Animate(_legendSilhouette, _legendSilhouette.transform.localPosition + _hiddenOffset, .5f, .5f, "_HandleShowSilhouetteComplete");
		_Animate(_coins, _coins.transform.localPosition - _hiddenOffset, .5f);
		_Animate(_earnedLabel, _earnedLabel.transform.localPosition - _hiddenOffset, .5f);
		
		_AnimateIn(_nextButton, new Vector3(0, -1000, 0), 1.5f);
		_AnimateIn(_messageText, new Vector3(0, -1000, 0), 1.4f);
	}

	/// <summary>
	/// Called by name from iTween when the silhouette's move ends; only after this does Next close
	/// the popup.
	/// </summary>
	void _HandleShowSilhouetteComplete()
	{
		_coins.SetActive(false);
		_earnedLabel.SetActive(false);

		_silhouetteShown = true;
	}
}
