using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// Gives the text of an id in the selected language (the var SELECTED_LANGUAGE). A language's texts
/// are read from the packaged file "Language/[language].json", one "ID": "text" pair per id; an id
/// without a text, as every id while no such file is shipped, reads as itself.
/// </summary>
public class LanguageManager : Singleton<LanguageManager>
{
	private Dictionary<string, string> _texts = new Dictionary<string, string>();

	public static string Gets(string id)
	{
		return Singleton<LanguageManager>.Instance.GetById(id);
	}

	/// <summary>
	/// LAST_LANGUAGE_UPDATE is only kept in the save data beside the choice.
	/// </summary>
	public void InitVars()
	{
		Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>("SELECTED_LANGUAGE", Languages.EN));
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("LAST_LANGUAGE_UPDATE", 0));
	}

	/// <summary>
	/// Loads the selected language and follows later changes of it. Listening from here, before any
	/// label, the texts are swapped before labels ask for them again.
	/// </summary>
	public void Init()
	{
		Singleton<EventManager>.Instance.AddEventListener("SELECTED_LANGUAGE", _HandleLanguageChanged);
		_LoadTexts();
	}

	private void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener("SELECTED_LANGUAGE", _HandleLanguageChanged);
		}
	}

	public string GetById(string id)
	{
		string text;
		if (_texts.TryGetValue(id, out text))
		{
			return text;
		}
		return id;
	}

	private void _LoadTexts()
	{
		string json = Assets.Scripts.Util.CommonReader._ReadConfig("Language/" + Singleton<VarManager>.Instance.GetVar<string>("SELECTED_LANGUAGE") + ".json");
		_texts = json == null ? new Dictionary<string, string>() : JsonReader.Deserialize<Dictionary<string, string>>(json);
	}

	private void _HandleLanguageChanged(BaseEvent evt)
	{
		_LoadTexts();
	}
}
