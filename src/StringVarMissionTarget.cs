/*
 * Mission target that is completed when a named var's string value equals a fixed target. While
 * active, it listens for the event named after that var.
 */
using JsonFx;
using JsonFx.Json;
using System.Xml.Serialization;

public class StringVarMissionTarget : MissionTarget
{
	public const string HIGHER_THAN = "HIGHER_THAN";
	public const string LOWER_THAN = "LOWER_THAN";
	
	private string _varName;
	private string _target;
	
	public StringVarMissionTarget(string varNameIn, string targetIn, string replaceIn = null) : base(replaceIn)
	{
		_varName = varNameIn;
		_target = targetIn;
	}
	
	/// <summary>
	/// The mission level is ignored, so one target string applies at every level.
	/// </summary>
	public override void Activate (int missionLevel)
	{
		Singleton<EventManager>.Instance.AddEventListener(_varName, _HandleVarChange);
	}
	
	public override void DeActivate()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(_varName, _HandleVarChange);
		}
	}
	
	/// <summary>
	/// Reports an update on every event, then completes only on an exact, case-sensitive match.
	/// </summary>
	void _HandleVarChange(BaseEvent evt)
	{
		_TargetUpdated();
		
		if (_target == Singleton<VarManager>.Instance.GetVarString(_varName))
		{
			_TargetCompleted();
		}
	}
	
	public override bool isCompleted()
	{
		return (_target == Singleton<VarManager>.Instance.GetVarString(_varName));
	}
}
