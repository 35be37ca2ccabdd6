using UnityEngine;

/// <summary>
/// Gives the label beside it a font that has the glyphs of the selected language: Chinese, and
/// Japanese or Russian, get their own font, other languages the label's own.
/// </summary>
public class UIFontChanger : MonoBehaviour
{
	private UILabel _label;
	private UIFont _ownFont;

	private void Start()
	{
		_label = GetComponent<UILabel>();
		_ownFont = _label.bitmapFont;
		Singleton<EventManager>.Instance.AddEventListener("SELECTED_LANGUAGE", _HandleLanguageChanged);
		_UpdateFont();
	}

	private void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener("SELECTED_LANGUAGE", _HandleLanguageChanged);
		}
	}

	private void _UpdateFont()
	{
		string language = Singleton<VarManager>.Instance.GetVar<string>("SELECTED_LANGUAGE");
		if (language == Languages.CH)
		{
			_label.bitmapFont = Singleton<ResourceManager>.Instance.GetByName(FontNames.HeitiTC_30_O_CH).GetComponent<UIFont>();
		}
		else if (language == Languages.JP || language == Languages.RU)
		{
			_label.bitmapFont = Singleton<ResourceManager>.Instance.GetByName(FontNames.Meiryo_30_O_JP_RU).GetComponent<UIFont>();
		}
		else
		{
			_label.bitmapFont = _ownFont;
		}
	}

	private void _HandleLanguageChanged(BaseEvent evt)
	{
		_UpdateFont();
	}
}
