/*
 * Mission target that compares a numeric var with a per-level threshold. The comparison uses
 * either the absolute value or the change since a baseline captured at activation. Init registers
 * the per-mission baseline var, Activate subscribes and captures the baseline, and events named
 * after the var drive completion or failure.
 */
using JsonFx;
using JsonFx.Json;
using System.Xml.Serialization;

public class VarMissionTarget : MissionTarget
{
	public const string HIGHER_THAN_OR_EQUAL = "HIGHER_THAN_OR_EQUAL";
	public const string LOWER_THAN = "LOWER_THAN";
	public const string LOWER_THAN_OR_EQUAL = "LOWER_THAN_OR_EQUAL";
	
	protected string _varName;
	protected float[] _targets;
	private string _type;
	protected bool _relative;
	
	public VarMissionTarget(string varNameIn, float[] targetsIn, string typeIn = HIGHER_THAN_OR_EQUAL, bool relativeIn = false, string replaceIn = null) : base(replaceIn)
	{
		_varName = varNameIn;
		_targets = targetsIn;
		_type = typeIn;
		_relative = relativeIn;
	}
	
	public override void Init(Mission mission)
	{
		base.Init(mission);
		
		if (_relative)
		{
			// The baseline key is the mission id plus the var name, and -1 means no baseline has
			// been captured. Finish resets it so the next activation captures a fresh one.
			Singleton<VarManager>.Instance.RegisterVar<float>(new VarData<float>(_parentMission.id+_varName, -1f));
			Singleton<SaveDataManager>.Instance.RegisterVar(_parentMission.id + _varName);
		}
	}
	
	public override void Finish()
	{
		if (_relative)
		{
			_relativeValue = -1;
		}
	}
	
	public override void Activate (int missionLevel)
	{
		base.Activate(missionLevel);
		Singleton<EventManager>.Instance.AddEventListener(_varName, _HandleVarChange);
		if (_relative && _relativeValue == -1)
		{
			_relativeValue = Singleton<VarManager>.Instance.GetVarFloat(_varName);
		}
	}
	
	public override void DeActivate()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(_varName, _HandleVarChange);
		}
	}
	
	void _HandleVarChange(BaseEvent evt)
	{
		// Var changes are ignored while the game type is TASK.
		if (Singleton<GameManager>.Instance.gameType == GameType.TASK)
		{
			return;
		}
		
		float currentValue = Singleton<VarManager>.Instance.GetVarFloat(_varName);
		if (_relative && _relativeValue >= 0)
		{
			currentValue -= _relativeValue;
		}
		
		_TargetUpdated();
		
		// HIGHER_THAN_OR_EQUAL can only complete. LOWER_THAN_OR_EQUAL fails once the value exceeds
		// the target, and LOWER_THAN fails once the value reaches it.
		if (_type == HIGHER_THAN_OR_EQUAL && currentValue >= _targets[_missionTargetIndex])
		{
			_TargetCompleted();
		}
		else if (_type == LOWER_THAN_OR_EQUAL && currentValue > _targets[_missionTargetIndex])
		{
			_TargetFailed();
		}
		else if (_type == LOWER_THAN && currentValue >= _targets[_missionTargetIndex])
		{
			_TargetFailed();
		}
	}
	
	public override bool isCompleted()
	{
		float currentValue = Singleton<VarManager>.Instance.GetVarFloat(_varName);
		if (_relative)
		{
			currentValue -= _relativeValue;
		}
		if (_type == HIGHER_THAN_OR_EQUAL)
		{
			return currentValue >= _targets[_missionTargetIndex];
		}
		else if (_type == LOWER_THAN_OR_EQUAL)
		{
			return currentValue <= _targets[_missionTargetIndex];
		}
		else if (_type == LOWER_THAN)
		{
			return currentValue < _targets[_missionTargetIndex];
		}
		return false;
	}
	
	/// <summary>
	/// The key uses the parent mission's id, so Init must run before this is read or written.
	/// </summary>
	protected float _relativeValue
	{
		set
		{
			Singleton<VarManager>.Instance.SetVar<float>(_parentMission.id+_varName, value);
		}
		get
		{
			return Singleton<VarManager>.Instance.GetVar<float>(_parentMission.id+_varName);
		}
	}
	
	public override int GetReplaceValue()
	{
		if (_relative)
		{
			// Returns what is left to reach the target. For example, target 500, baseline 200 and
			// current 350 give 500 - 150 = 350.
			return (int)(_targets[_missionTargetIndex] - (Singleton<VarManager>.Instance.GetVarFloat(_varName) - _relativeValue));
		}
		else
		{
			return (int)Singleton<VarManager>.Instance.GetVarFloat(_varName);
		}
	}
	
	public override int GetTargetValue()
	{
		return (int)_targets[_missionTargetIndex];
	}
	protected int _missionTargetIndex
	{
		get
		{
			// Levels past the last threshold reuse that threshold. With thresholds {10, 20, 30},
			// level 5 gives index 2, so 30.
			return UnityEngine.Mathf.Min(_missionLevel, _targets.Length - 1);
		}
	}
}
