using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the play statistics. A registered var starts again at every START_GAME, while its derived
/// vars (named with the StatName suffixes) hold the best of this game, the best ever and the total
/// over all games; the best ever and the totals are saved. A per-world statistic also keeps these
/// under the world id, e.g. "WORLD_1Score_MaxOverall".
/// </summary>
public class StatisticsManager : Singleton<StatisticsManager>
{
	private List<string> _statVars = new List<string>();
	private List<string> _perWorldVars = new List<string>();
	private Dictionary<string, List<string>> _countVarsByEvent = new Dictionary<string, List<string>>();
	private Dictionary<string, List<string>> _countDataVarsByEvent = new Dictionary<string, List<string>>();
	private Dictionary<string, List<KeyValuePair<string, float>>> _multipliers = new Dictionary<string, List<KeyValuePair<string, float>>>();
	private bool _listening;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Counts a round's seconds of play into TimePlayed, while the round is played (a pause stops
	/// the time).
	/// </summary>
	void Update()
	{
		string state = Singleton<StateManager>.exists ? Singleton<StateManager>.Instance.state : null;
		if ((state == StateName.INTRO || state == StateName.GAME) && _statVars.Contains(VarName.TIME_PLAYED))
		{
			Singleton<VarManager>.Instance.AddToVar<float>(VarName.TIME_PLAYED, Time.deltaTime);
		}
	}

	void OnDestroy()
	{
		if (!Singleton<EventManager>.exists)
		{
			return;
		}
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleStartGame);
		foreach (string eventType in _countVarsByEvent.Keys)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(eventType, _HandleCountEvent);
		}
		foreach (string eventType in _countDataVarsByEvent.Keys)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(eventType, _HandleCountDataEvent);
		}
		foreach (string varName in _multipliers.Keys)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(varName, _HandleMultipliedVarChanged);
		}
	}

	/// <summary>
	/// A value statistic such as Height: its _MaxInGame, _MaxOverall, _NewMaxOverall (the new best of
	/// this game, 0 while there is none) and _Total (the sum of every game's best).
	/// </summary>
	public void RegisterContinousVar(string varName, bool perWorld, bool saveOnChange)
	{
		_RegisterStat(varName, perWorld);
		foreach (string prefix in _Prefixes(varName))
		{
			_RegisterStatVar(prefix + varName + StatName._MAX_IN_GAME, false, false);
			_RegisterStatVar(prefix + varName + StatName._NEW_MAX_OVERALL, false, false);
			_RegisterStatVar(prefix + varName + StatName._MAX_OVERALL, true, saveOnChange);
			_RegisterStatVar(prefix + varName + StatName._TOTAL, true, saveOnChange);
		}
		Singleton<EventManager>.Instance.AddEventListener(varName, _HandleContinousVarChanged);
	}

	/// <summary>
	/// Counts eventType: varName in this game and varName_Total over all games.
	/// </summary>
	public void RegisterCountVar(string varName, string eventType, bool perWorld, bool saveOnChange)
	{
		if (!Singleton<VarManager>.Instance.HasVar(varName))
		{
			Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>(varName, 0));
		}
		_RegisterStat(varName, perWorld);
		foreach (string prefix in _Prefixes(varName))
		{
			_RegisterStatVar(prefix + varName + StatName._TOTAL, true, saveOnChange);
		}
		_AddToEventList(_countVarsByEvent, eventType, varName, _HandleCountEvent);
	}

	/// <summary>
	/// Counts the eventType events whose data is varName: varName_Count in this game and
	/// varName_Count_Total over all games.
	/// </summary>
	public void RegisterCountDataVar(string varName, string eventType, bool perWorld, bool saveOnChange)
	{
		string countName = varName + StatName._COUNT;
		if (!Singleton<VarManager>.Instance.HasVar(countName))
		{
			Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>(countName, 0));
		}
		_RegisterStat(countName, perWorld);
		foreach (string prefix in _Prefixes(countName))
		{
			_RegisterStatVar(prefix + countName + StatName._TOTAL, true, saveOnChange);
		}
		_AddToEventList(_countDataVarsByEvent, eventType, varName, _HandleCountDataEvent);
	}

	/// <summary>
	/// Keeps targetVarName at sourceVarName times factor, rounded for an int var.
	/// </summary>
	public void RegisterVarMultiplier(string sourceVarName, string targetVarName, float factor)
	{
		if (!_multipliers.ContainsKey(sourceVarName))
		{
			_multipliers[sourceVarName] = new List<KeyValuePair<string, float>>();
			Singleton<EventManager>.Instance.AddEventListener(sourceVarName, _HandleMultipliedVarChanged);
		}
		_multipliers[sourceVarName].Add(new KeyValuePair<string, float>(targetVarName, factor));
	}

	private void _RegisterStat(string varName, bool perWorld)
	{
		_statVars.Add(varName);
		if (perWorld)
		{
			_perWorldVars.Add(varName);
		}
		if (!_listening)
		{
			_listening = true;
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartGame);
		}
	}

	private void _RegisterStatVar(string name, bool saved, bool saveOnChange)
	{
		Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>(name, 0f));
		if (saved)
		{
			Singleton<SaveDataManager>.Instance.RegisterVar(name);
		}
		if (saveOnChange)
		{
			Singleton<SaveDataManager>.Instance.RegisterSaveEvent(name);
		}
	}

	private void _AddToEventList(Dictionary<string, List<string>> lists, string eventType, string varName, DelegateEventHandler handler)
	{
		if (!lists.ContainsKey(eventType))
		{
			lists[eventType] = new List<string>();
			Singleton<EventManager>.Instance.AddEventListener(eventType, handler);
		}
		lists[eventType].Add(varName);
	}

	/// <summary>
	/// "" for the overall statistic, and for a per-world one also every world id (at registration)
	/// or the current world id (when updating).
	/// </summary>
	private List<string> _Prefixes(string varName, bool currentWorldOnly = false)
	{
		List<string> prefixes = new List<string>();
		prefixes.Add(string.Empty);
		if (_perWorldVars.Contains(varName))
		{
			if (!currentWorldOnly)
			{
				prefixes.AddRange(Singleton<WorldManager>.Instance.worldNames);
			}
			else if (Singleton<WorldManager>.Instance.currentWorld != null)
			{
				prefixes.Add(Singleton<WorldManager>.Instance.currentWorld.id);
			}
		}
		return prefixes;
	}

	private void _HandleStartGame(BaseEvent evt)
	{
		foreach (string varName in _statVars)
		{
			Singleton<VarManager>.Instance.ResetVar(varName);
			foreach (string prefix in _Prefixes(varName))
			{
				string maxInGame = prefix + varName + StatName._MAX_IN_GAME;
				if (Singleton<VarManager>.Instance.HasVar(maxInGame))
				{
					Singleton<VarManager>.Instance.SetVar<float>(maxInGame, 0f);
					Singleton<VarManager>.Instance.SetVar<float>(prefix + varName + StatName._NEW_MAX_OVERALL, 0f);
				}
			}
		}
	}

	private void _HandleContinousVarChanged(BaseEvent evt)
	{
		string varName = evt.type;
		float value = Singleton<VarManager>.Instance.GetVarFloat(varName);
		foreach (string prefix in _Prefixes(varName, true))
		{
			string name = prefix + varName;
			float maxInGame = Singleton<VarManager>.Instance.GetVar<float>(name + StatName._MAX_IN_GAME);
			if (value <= maxInGame)
			{
				continue;
			}
			Singleton<VarManager>.Instance.SetVar<float>(name + StatName._MAX_IN_GAME, value);
			Singleton<VarManager>.Instance.AddToVar<float>(name + StatName._TOTAL, value - maxInGame);
			if (value > Singleton<VarManager>.Instance.GetVar<float>(name + StatName._MAX_OVERALL))
			{
				Singleton<VarManager>.Instance.SetVar<float>(name + StatName._MAX_OVERALL, value);
				Singleton<VarManager>.Instance.SetVar<float>(name + StatName._NEW_MAX_OVERALL, value);
			}
		}
	}

	private void _HandleCountEvent(BaseEvent evt)
	{
		foreach (string varName in _countVarsByEvent[evt.type])
		{
			_Count(varName);
		}
	}

	private void _HandleCountDataEvent(BaseEvent evt)
	{
		foreach (string varName in _countDataVarsByEvent[evt.type])
		{
			if (evt.data as string == varName)
			{
				_Count(varName + StatName._COUNT);
			}
		}
	}

	private void _Count(string varName)
	{
		Singleton<VarManager>.Instance.AddToVarGeneric(varName, 1);
		foreach (string prefix in _Prefixes(varName, true))
		{
			Singleton<VarManager>.Instance.AddToVar<float>(prefix + varName + StatName._TOTAL, 1f);
		}
	}

	private void _HandleMultipliedVarChanged(BaseEvent evt)
	{
		float value = Singleton<VarManager>.Instance.GetVarFloat(evt.type);
		foreach (KeyValuePair<string, float> target in _multipliers[evt.type])
		{
			Singleton<VarManager>.Instance.SetVarGeneric(target.Key, Mathf.RoundToInt(value * target.Value));
		}
	}
}
