using UnityEngine;

/// <summary>
/// Shows the text of languageID in the selected language on the label beside it, again whenever the
/// language changes.
/// </summary>
public class UILanguageLabel : MonoBehaviour
{
	public string languageID;

	private void Start()
	{
		Singleton<EventManager>.Instance.AddEventListener("SELECTED_LANGUAGE", _HandleLanguageChanged);
		UpdateLabel();
	}

	private void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener("SELECTED_LANGUAGE", _HandleLanguageChanged);
		}
	}

	public void UpdateLabel()
	{
		GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById(languageID);
	}

	private void _HandleLanguageChanged(BaseEvent evt)
	{
		UpdateLabel();
	}
}
