/// <summary>
/// Base of a mission's targets. A target watches its goal while active and tells its mission when
/// it was updated, completed or failed; the mission checks all its targets on completion.
/// </summary>
public class MissionTarget
{
	protected Mission _parentMission;
	protected int _missionLevel;
	private string _replace;

	public MissionTarget(string replaceIn)
	{
		_replace = replaceIn;
	}

	/// <summary>
	/// Text in the mission's name that GetReplaceValue replaces; null for none.
	/// </summary>
	public string replace
	{
		get { return _replace; }
	}

	public virtual void Init(Mission mission)
	{
		_parentMission = mission;
	}

	public virtual void Activate(int missionLevel)
	{
		_missionLevel = missionLevel;
	}

	public virtual void DeActivate()
	{
	}

	public virtual void Finish()
	{
	}

	public virtual bool isCompleted()
	{
		return false;
	}

	public virtual int GetReplaceValue()
	{
		return 0;
	}

	public virtual int GetTargetValue()
	{
		return 0;
	}

	protected void _TargetUpdated()
	{
		_parentMission.TargetUpdated();
	}

	protected void _TargetCompleted()
	{
		_parentMission.TargetCompleted();
	}

	protected void _TargetFailed()
	{
		_parentMission.TargetUpdated();
	}
}
