/*
 * Adds a second step to the level-up popup. The first Next press slides a black silhouette in,
 * slides the coins and earned label out and shows a new message. Once the slide finishes, the
 * silhouette fades from black to white, and a second press closes the popup through the base
 * handler.
 */
using UnityEngine;
using System.Collections;

public class FinalLevelUpPopup : LevelUpPopup
{
	GameObject _legendSilhouette;
	bool _silhouetteShown;

	Vector3 _hiddenOffset = new Vector3(0, 1000, 0);
	
	public FinalLevelUpPopup() : base()
	{

	}

	override protected void _InitGameObjects()
	{
		base._InitGameObjects();
		
		_legendSilhouette = WBTools.FindChildByName(gameObject, "LegendSilhouette");

		// The silhouette is parked 1000 units above its resting place, hidden and tinted black;
		// _ShowSilhouette moves it back by the same offset.
		_legendSilhouette.transform.localPosition -= _hiddenOffset;
		_legendSilhouette.SetActive(false);
		_legendSilhouette.GetComponent<UISprite>().color = new Color(0, 0, 0, 1);
	}

	override protected void _InitContent()
	{
		base._InitContent();
		_title.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("MASTER_LEVEL_UP_TITLE");
		_messageText.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("MASTER_LEVEL_UP_MESSAGE_COMPLETED");
	}

	override protected void _HandleNext(UIDelegateButton uiDelegateButton, object data)
	{
		// _silhouetteShown is only set once the slide-in finishes, so presses during the 0.5s
		// delay plus 0.5s move are ignored while the silhouette is already active.
		if (!_silhouetteShown)
		{
			if (!_legendSilhouette.activeSelf)
			{
				_ShowSilhouette();
			}
		}
		else
		{
			base._HandleNext(uiDelegateButton, data);
		}
	}

	void _ShowSilhouette()
	{
		_legendSilhouette.SetActive(true);
		_Animate(_legendSilhouette, _legendSilhouette.transform.localPosition + _hiddenOffset, .5f, .5f, "_HandleShowSilhouetteComplete");
		_Animate(_coins, _coins.transform.localPosition - _hiddenOffset, .5f);
		_Animate(_earnedLabel, _earnedLabel.transform.localPosition - _hiddenOffset, .5f);

		// The button and message are at rest by now, so _AnimateIn drops them 1000 units and
		// brings them back after 1.5 seconds.
		_AnimateIn(_nextButton, new Vector3(0, -1000, 0), 1.5f);

		_messageText.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("FINAL_LEVEL_UP_MESSAGE");
		_AnimateIn(_messageText, new Vector3(0, -1000, 0), 1.5f);
	}

	void _HandleShowSilhouetteComplete()
	{
		_coins.SetActive(false);
		_earnedLabel.SetActive(false);
		_silhouetteShown = true;

		// The tween runs on the silhouette but calls _OnSilhouetteTweenUpdate on this popup. Over
		// 1 second val goes from 0 to 1, so the equal RGB channels fade from black to white while
		// alpha stays 1.
		Hashtable args = new Hashtable();
		args.Add("from", 0);
		args.Add("to", 1);
		args.Add("time", 1);
		args.Add("onupdatetarget", gameObject);
		args.Add("onupdate", "_OnSilhouetteTweenUpdate");
		iTween.ValueTo(_legendSilhouette, args);
	}

	void _OnSilhouetteTweenUpdate(float val)
	{
		_legendSilhouette.GetComponent<UISprite>().color = new Color(val, val, val, 1);
	}
}
